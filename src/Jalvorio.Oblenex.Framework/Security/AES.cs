/*
 * Encrypts strings to bytes and back with AES-256 in CBC mode. The key is the SHA-256 hash of an
 * 8-byte random salt followed by the password bytes. Each instance holds one salt and one 16-byte
 * IV, drawn at construction and redrawn by CreateInit, and Encrypt and Decrypt both rebuild the
 * key from the current salt. With initInclusive set, Encrypt puts the salt and then the IV before
 * the ciphertext, and Decrypt loads them back through Init, so both calls must use the same flag.
 * Static helpers convert between UTF-8 text, Base64 and byte arrays.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Jalvorio.Security {

    public class AES {

        #region Variables

        private RandomNumberGenerator random;
        /// <summary>
        /// Eight random bytes placed before the password when hashing; key derivation, Init and the
        /// encrypted header all read them.
        /// </summary>
        private byte[] salt;
        private byte[] iv;
        /// <summary>
        /// Receives the 32-byte SHA-256 digest, which becomes the 256-bit cipher key.
        /// </summary>
        private byte[] hashDigest;
        /// <summary>
        /// Sized once in InitializeAES to salt plus password length; CombineHash refills it in
        /// place on every call.
        /// </summary>
        private byte[] hashCombine;
        private Rijndael cipher;
        private byte[] password;

        private byte[] PW() {
            // placeholder default password
            return new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
        }

        #endregion

        #region Constructor & Initialize

        public AES(byte[] password) {
            if (password != null) {
                this.password = password;
            }
            else {
                this.password = PW();
            }

            InitializeAES();
        }

        /// <summary>
        /// The bool only tells this overload apart from the byte-array one, and its value is
        /// ignored; the string is UTF-8 encoded.
        /// </summary>
        public AES(String password, bool dummyParam) {
            if (password != null) {
                this.password = StrToByteArray(password);
            }
            else {
                this.password = PW();
            }

            InitializeAES();
        }

        /// <summary>
        /// Must run after password is set, because hashCombine is sized from its length; it ends by
        /// drawing the first salt and IV.
        /// </summary>
        private void InitializeAES() {
            random = RandomNumberGenerator.Create();
            salt = new byte[8];
            iv = new byte[16];
            hashCombine = new byte[password.Length + salt.Length];
            hashDigest = new byte[32];
            cipher = Rijndael.Create(); ;
            CreateInit();
        }

        /// <summary>
        /// Puts the salt at offsets 0–7 and the password from offset 8, so a 5-byte password gives
        /// a 13-byte buffer.
        /// </summary>
        private void CombineHash() {
            int q;
            byte[] bpw = password;
            for (q = 0; q < salt.Length; q++) {
                hashCombine[q] = salt[q];
            }
            for (q = 0; q < bpw.Length; q++) {
                hashCombine[q + salt.Length] = bpw[q];
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// New salt and IV also give a new key, so data encrypted without the header can only be
        /// decrypted if the earlier values are restored through Init.
        /// </summary>
        public void CreateInit() {
            random.GetBytes(salt);
            random.GetBytes(iv);
        }

        /* decrypt */
        public String Decrypt(byte[] data, bool initInclusive) {
            String mergeData = String.Empty;

            if (data.Length == 0)
                return mergeData;

            // Loads salt and IV from the first 24 bytes before CombineHash runs, so the key and IV
            // match the ones used to encrypt.
            if (initInclusive)
                this.Init = data;

            CombineHash();

            MemoryStream input = new MemoryStream();
            HashAlgorithm sha = SHA256.Create();
            sha.Initialize();
            sha.ComputeHash(hashCombine);
            // TransformBlock copies its input bytes into the output buffer, which places the
            // digest into hashDigest.
            sha.TransformBlock(sha.Hash, 0, sha.Hash.Length, hashDigest, 0);

            cipher.KeySize = 256;
            cipher.IV = iv;
            cipher.Mode = CipherMode.CBC;
            cipher.Padding = PaddingMode.Zeros;
            cipher.Key = hashDigest;

            // Skips the 24-byte salt and IV header; only the remaining bytes are ciphertext.
            if (initInclusive)
                input.Write(data, salt.Length + iv.Length, data.Length - (salt.Length + iv.Length));
            else
                input.Write(data, 0, data.Length);

            input.Position = 0;

            CryptoStream s = new CryptoStream(input, cipher.CreateDecryptor(), CryptoStreamMode.Read);
            byte[] outputBuffer = new byte[8192];
            int cryptedLen = -1;
            // A stateful Decoder holds back a multi-byte UTF-8 character that is split across two
            // 8192-byte reads and completes it on the next read.
            System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
            char[] charBuffer = new char[System.Text.Encoding.UTF8.GetMaxCharCount(outputBuffer.Length)];

            while (input.Position < input.Length - 1) {

                cryptedLen = s.Read(outputBuffer, 0, outputBuffer.Length);

                int charCount = decoder.GetChars(outputBuffer, 0, cryptedLen, charBuffer, 0);
                mergeData += new String(charBuffer, 0, charCount);

            }

            // Removes the padding added by PaddingMode.Zeros; a plaintext that itself ends in NUL
            // characters loses those characters as well.
            mergeData = mergeData.TrimEnd(new Char[] { '\0' });

            return mergeData;
        }

        /* encrypt */
        public byte[] Encrypt(String data, bool initInclusive) {
            byte[] bData = StrToByteArray(data);

            CombineHash();

            MemoryStream inputData = new MemoryStream();
            MemoryStream outputData = new MemoryStream();
            HashAlgorithm sha = SHA256.Create();
            sha.Initialize();
            sha.ComputeHash(hashCombine);
            sha.TransformBlock(sha.Hash, 0, sha.Hash.Length, hashDigest, 0);

            cipher.KeySize = 256;
            cipher.IV = iv;
            cipher.Mode = CipherMode.CBC;
            cipher.Padding = PaddingMode.Zeros;
            cipher.Key = hashDigest;

            inputData.Write(bData, 0, bData.Length);

            inputData.Position = 0;

            if (initInclusive) {
                outputData.Write(salt, 0, salt.Length);
                outputData.Write(iv, 0, iv.Length);
            }

            // The header goes into outputData before the CryptoStream wraps it, so the header
            // stays unencrypted.
            CryptoStream s = new CryptoStream(outputData, cipher.CreateEncryptor(), CryptoStreamMode.Write);
            byte[] cryptedData = new byte[8192];
            int cryptedLen = -1;
            while (inputData.Position < inputData.Length)
            {

                cryptedLen = inputData.Read(cryptedData, 0, cryptedData.Length);
                s.Write(cryptedData, 0, cryptedLen);
            }

            // Pads and encrypts the last partial block; without this call the tail of the data
            // would be missing from the output.
            s.FlushFinalBlock();
            return outputData.ToArray();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns a new 24-byte array holding the salt and then the IV, the same layout Encrypt
        /// writes as its header.
        /// </summary>
        public byte[] Init {

            get {
                byte[] result = new byte[salt.Length + iv.Length];
                int q = 0;

                for (q = 0; q < salt.Length; q++)
                    result[q] = salt[q];
                for (q = 0; q < iv.Length; q++)
                    result[q + 8] = iv[q];

                return result;
            }

            set {
                // An empty array leaves salt and IV unchanged. A non-empty array shorter than 24
                // bytes fails part way through, after some bytes may already be overwritten, and
                // the failure is rethrown as the generic exception.
                if (value.Length > 0) {
                    try {
                        int q = 0;
                        for (q = 0; q < salt.Length; q++)
                            salt[q] = Convert.ToByte(value[q]);
                        for (q = 0; q < iv.Length; q++)
                            iv[q] = Convert.ToByte(value[q + 8]);
                    }
                    catch {
                        throw new Exception("Encryptor initialization failure");
                    }
                }
            }

        }

        #endregion

        #region Static Helper Methods

        public static byte[] StrToByteArray(String s) {
            return System.Text.Encoding.UTF8.GetBytes(s);
        }

        public static String ByteArrayToStr(byte[] b) {
            return System.Text.Encoding.UTF8.GetString(b);

        }

        public static String ByteArrayToBase64(byte[] b) {
            return Convert.ToBase64String(b);
        }

        public static byte[] Base64ToByteArray(String s) {
            return Convert.FromBase64String(s);
        }

        #endregion
    }

}
