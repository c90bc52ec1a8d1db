// Stand-in for the vendor's KeyMaker web service (AvilysKeyMakerWS), written from the calls the
// program makes through Jalvorio.Oblenex.KeyMaker.KeyMaker. It implements the KeyMakerWSSoap
// contract plainly, in memory:
//   - update data: the server's date, a maintenance record (one year from today) for each module of
//     the vendor's catalogue (the update folder's _ModulesAndGroups/modules.xml, when given), nothing
//     to inactivate;
//   - a price list computed from the module ids it is asked about;
//   - web-store accounts: find, register, activate, log in, change and reset password; the
//     activation and reset keys it would mail are written to the console instead;
//   - purchases are registered as orders and stay unpaid;
//   - every licence request is refused; it never makes a licence or a key.
// Only a test's own call (AddAccount, SetLicensedComputers) changes what it answers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Oblenex.Security;

namespace KeyMakerService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class KeyMakerStandIn : KeyMakerWSSoap
    {
        private class Account
        {
            public string Password;
            public AvilysWebStoreUserAccountStatus Status;
            public string Key;
        }

        private class Licences
        {
            public int MaxLicenseCount;
            public List<LicensedClientComputer> Computers = new List<LicensedClientComputer>();
        }

        private readonly object sync = new object();
        private readonly string catalogueFolder;
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<Guid, Licences> licences = new Dictionary<Guid, Licences>();
        private readonly Random random = new Random();
        private int lastOrderId = 1000;

        /// <summary>The orders taken so far: order id, e-mail, modules and quantities, total; none is paid.</summary>
        public readonly List<string> Orders = new List<string>();

        /// <param name="catalogueFolder">The update folder whose modules.xml lists the vendor's modules; may be null.</param>
        public KeyMakerStandIn(string catalogueFolder)
        {
            this.catalogueFolder = catalogueFolder;
        }

        /// <summary>Opens the service at the given address (e.g. http://127.0.0.1:8732/KeyMaker).</summary>
        public ServiceHost Open(string address)
        {
            ServiceHost host = new ServiceHost(this, new Uri(address));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            host.AddServiceEndpoint(typeof(KeyMakerWSSoap), binding, "");
            host.Open();
            return host;
        }

        #region What a test may change

        public void AddAccount(string email, string password, AvilysWebStoreUserAccountStatus status)
        {
            lock (sync)
            {
                accounts[email] = new Account { Password = password, Status = status, Key = NewKey() };
            }
        }

        /// <summary>The computers a module is licensed on, out of maxLicenseCount licences.</summary>
        public void SetLicensedComputers(Guid moduleGuid, int maxLicenseCount, params LicensedClientComputer[] computers)
        {
            lock (sync)
            {
                Licences l = new Licences();
                l.MaxLicenseCount = maxLicenseCount;
                l.Computers.AddRange(computers);
                licences[moduleGuid] = l;
            }
        }

        #endregion

        #region Helpers

        private static AvilysWSHeader Reply(string resultCode, string message)
        {
            AvilysWSHeader header = new AvilysWSHeader();
            header.Field1 = OblenexWSCommHelper.Encrypt(Environment.MachineName);
            header.Field2 = OblenexWSCommHelper.WSLogonUserName;
            header.Field3 = OblenexWSCommHelper.WSLogonPassword;
            header.Field4 = OblenexWSCommHelper.Encrypt(resultCode);
            header.Field5 = OblenexWSCommHelper.Encrypt(message);
            return header;
        }

        private static AvilysWSHeader Ok()
        {
            return Reply("Success", "");
        }

        private static AvilysWSHeader Failed(string message)
        {
            return Reply("Fail", message);
        }

        private string NewKey()
        {
            return random.Next(100000, 999999).ToString();
        }

        /// <summary>What the real service would send by mail.</summary>
        private static void Mail(string email, string text)
        {
            Console.WriteLine("[mail to " + email + "] " + text);
        }

        private Account Find(string email)
        {
            Account account;
            return email != null && accounts.TryGetValue(email.Trim(), out account) ? account : null;
        }

        /// <summary>Module id and title of each module in the catalogue's modules.xml.</summary>
        private Dictionary<Guid, string> Catalogue()
        {
            Dictionary<Guid, string> result = new Dictionary<Guid, string>();
            if (string.IsNullOrEmpty(catalogueFolder))
                return result;
            string file = Path.Combine(Path.Combine(catalogueFolder, "_ModulesAndGroups"), "modules.xml");
            if (!File.Exists(file))
                return result;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlNode module in doc.SelectNodes("/updatecategories/modules/module"))
            {
                XmlNode guid = module.SelectSingleNode("guid");
                XmlNode title = module.SelectSingleNode("title");
                Guid id;
                if (guid != null && Guid.TryParse(guid.InnerText, out id))
                    result[id] = title != null ? title.InnerText : id.ToString();
            }
            return result;
        }

        /// <summary>
        /// The price of a module licence: 49 EUR plus 10 EUR for each step of the id's first byte
        /// modulo 10; an id whose first byte is even is on promotion (15 % off for 30 days).
        /// </summary>
        private static priceinfo Price(string itemId, int index, Dictionary<Guid, string> catalogue)
        {
            Guid id;
            Guid.TryParse(itemId, out id);
            byte first = id.ToByteArray()[0];
            string title;
            priceinfo price = new priceinfo();
            price.ProductId = index + 1;
            price.ItemId = index + 1;
            price.UniqueId = itemId;
            price.ProductName = (catalogue.TryGetValue(id, out title) ? title : itemId) + " licence";
            price.ProductDescription = "One licence for one computer, with one year of maintenance.";
            price.CurrencyAbbr = "EUR";
            price.NetPrice = 49m + 10m * (first % 10);
            price.IsPromotion = first % 2 == 0;
            price.DiscountTotal = price.IsPromotion ? Math.Round(price.NetPrice * 0.15m, 2) : 0m;
            price.TaxTotal = Math.Round((price.NetPrice - price.DiscountTotal) * 0.19m, 2);
            price.ValidFrom = DateTime.Today.AddDays(-7);
            price.ValidTo = DateTime.Today.AddDays(30);
            return price;
        }

        #endregion

        #region Service version, update data, prices

        public GetCurrentWSVersionResponse GetCurrentWSVersion(GetCurrentWSVersionRequest request)
        {
            return new GetCurrentWSVersionResponse(Ok(), 2);
        }

        public GetUpdateXML_2_0Response GetUpdateXML_2_0(GetUpdateXML_2_0Request request)
        {
            DateTime serverDate = DateTime.Now;
            List<ClientModuleMaintenance> maintenance = new List<ClientModuleMaintenance>();
            foreach (Guid id in Catalogue().Keys)
            {
                ClientModuleMaintenance record = new ClientModuleMaintenance();
                record.ModuleGuid = id;
                record.MaintenanceUntil = DateTime.Today.AddYears(1);
                maintenance.Add(record);
            }
            return new GetUpdateXML_2_0Response(Ok(), true, new string[0], maintenance.ToArray(), null, null, serverDate);
        }

        public GetLicensePriceList_2_0Response GetLicensePriceList_2_0(GetLicensePriceList_2_0Request request)
        {
            Dictionary<Guid, string> catalogue = Catalogue();
            List<priceinfo> prices = new List<priceinfo>();
            string[] ids = request.itemIdList ?? new string[0];
            for (int i = 0; i < ids.Length; i++)
            {
                prices.Add(Price(ids[i], i, catalogue));
            }
            return new GetLicensePriceList_2_0Response(Ok(), true, prices.ToArray());
        }

        #endregion

        #region Web-store accounts

        public FindAvilysWebStoreUser_2_0Response FindAvilysWebStoreUser_2_0(FindAvilysWebStoreUser_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                return new FindAvilysWebStoreUser_2_0Response(Ok(), true, account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
            }
        }

        public RegisterAvilysWebStoreUser_2_0Response RegisterAvilysWebStoreUser_2_0(RegisterAvilysWebStoreUser_2_0Request request)
        {
            lock (sync)
            {
                if (Find(request.email) != null)
                    return new RegisterAvilysWebStoreUser_2_0Response(Failed("An account is already registered with " + request.email + "."), false, Find(request.email).Status);
                Account account = new Account { Password = request.password, Status = AvilysWebStoreUserAccountStatus.ActivationPending, Key = NewKey() };
                accounts[request.email.Trim()] = account;
                Mail(request.email, "Your activation key: " + account.Key);
                return new RegisterAvilysWebStoreUser_2_0Response(Ok(), true, account.Status);
            }
        }

        public ResendAvilysWebStoreUserActivationKey_2_0Response ResendAvilysWebStoreUserActivationKey_2_0(ResendAvilysWebStoreUserActivationKey_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                ResendAvilysWebStoreUserActivationKey_2_0Response response;
                if (account == null || account.Status != AvilysWebStoreUserAccountStatus.ActivationPending)
                {
                    response = new ResendAvilysWebStoreUserActivationKey_2_0Response(Failed("No account waits for activation with " + request.email + "."), false,
                        account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
                    response.errMsg = "No account waits for activation with " + request.email + ".";
                    return response;
                }
                Mail(request.email, "Your activation key: " + account.Key);
                response = new ResendAvilysWebStoreUserActivationKey_2_0Response(Ok(), true, account.Status);
                response.errMsg = "";
                return response;
            }
        }

        public ActivateAvilysWebStoreUser_2_0Response ActivateAvilysWebStoreUser_2_0(ActivateAvilysWebStoreUser_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null)
                    return new ActivateAvilysWebStoreUser_2_0Response(Failed("No account is registered with " + request.email + "."), false, AvilysWebStoreUserAccountStatus.NotFound);
                if (account.Status != AvilysWebStoreUserAccountStatus.ActivationPending || account.Key != (request.activationKey ?? "").Trim())
                    return new ActivateAvilysWebStoreUser_2_0Response(Failed("The activation key is not valid."), false, account.Status);
                account.Status = AvilysWebStoreUserAccountStatus.Active;
                return new ActivateAvilysWebStoreUser_2_0Response(Ok(), true, account.Status);
            }
        }

        /// <summary>A wrong password gives no message: the program then says the password is invalid.</summary>
        public LoginAvilysWebStoreUser_2_0Response LoginAvilysWebStoreUser_2_0(LoginAvilysWebStoreUser_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null)
                    return new LoginAvilysWebStoreUser_2_0Response(Failed("No account is registered with " + request.email + "."), false, AvilysWebStoreUserAccountStatus.NotFound);
                if (account.Status != AvilysWebStoreUserAccountStatus.Active)
                    return new LoginAvilysWebStoreUser_2_0Response(Failed("The account " + request.email + " cannot log in now (" + account.Status + ")."), false, account.Status);
                if (account.Password != request.password)
                    return new LoginAvilysWebStoreUser_2_0Response(Ok(), false, account.Status);
                return new LoginAvilysWebStoreUser_2_0Response(Ok(), true, account.Status);
            }
        }

        public ChangeAvilysWebStoreUserPassword_2_0Response ChangeAvilysWebStoreUserPassword_2_0(ChangeAvilysWebStoreUserPassword_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null || account.Status != AvilysWebStoreUserAccountStatus.Active || account.Password != request.oldPassword)
                    return new ChangeAvilysWebStoreUserPassword_2_0Response(Failed("The e-mail or the current password is not valid."), false,
                        account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
                account.Password = request.newPassword;
                return new ChangeAvilysWebStoreUserPassword_2_0Response(Ok(), true, account.Status);
            }
        }

        public RequestAvilysWebStoreUserPasswordReset_2_0Response RequestAvilysWebStoreUserPasswordReset_2_0(RequestAvilysWebStoreUserPasswordReset_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null || account.Status == AvilysWebStoreUserAccountStatus.LockedByAdmin)
                    return new RequestAvilysWebStoreUserPasswordReset_2_0Response(Failed("The password of " + request.email + " cannot be reset."), false,
                        account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
                account.Status = AvilysWebStoreUserAccountStatus.PasswordResetPending;
                account.Key = NewKey();
                Mail(request.email, "Your password reset key: " + account.Key);
                return new RequestAvilysWebStoreUserPasswordReset_2_0Response(Ok(), true, account.Status);
            }
        }

        public ResetAvilysWebStoreUserPassword_2_0Response ResetAvilysWebStoreUserPassword_2_0(ResetAvilysWebStoreUserPassword_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null || account.Status != AvilysWebStoreUserAccountStatus.PasswordResetPending || account.Key != (request.passwordResetKey ?? "").Trim())
                    return new ResetAvilysWebStoreUserPassword_2_0Response(Failed("The password reset key is not valid."), false,
                        account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
                account.Password = request.newPassword;
                account.Status = AvilysWebStoreUserAccountStatus.Active;
                return new ResetAvilysWebStoreUserPassword_2_0Response(Ok(), true, account.Status);
            }
        }

        #endregion

        #region Purchases and licences

        /// <summary>
        /// Registers the order (the first table of moduleCodeQtyList: module id, quantity) for the
        /// logged-in account and leaves it unpaid: the answer is false with the order's number.
        /// </summary>
        public PurchaseLicenses_2_0Response PurchaseLicenses_2_0(PurchaseLicenses_2_0Request request)
        {
            lock (sync)
            {
                Account account = Find(request.email);
                if (account == null || account.Status != AvilysWebStoreUserAccountStatus.Active || account.Password != request.password)
                    return new PurchaseLicenses_2_0Response(Failed("Please log in to the web store first."), false, request.orderID,
                        account != null ? account.Status : AvilysWebStoreUserAccountStatus.NotFound);
                DataTable lines = request.moduleCodeQtyList != null && request.moduleCodeQtyList.Tables.Count > 0 ? request.moduleCodeQtyList.Tables[0] : null;
                if (lines == null || lines.Rows.Count == 0)
                    return new PurchaseLicenses_2_0Response(Failed("The order holds no modules."), false, request.orderID, account.Status);
                if (request.dsOrderPartner == null || request.dsOrderPartner.Tables.Count == 0 || request.dsOrderPartner.Tables[0].Rows.Count == 0)
                    return new PurchaseLicenses_2_0Response(Failed("The order has no billing company."), false, request.orderID, account.Status);

                Dictionary<Guid, string> catalogue = Catalogue();
                decimal total = 0;
                List<string> items = new List<string>();
                for (int i = 0; i < lines.Rows.Count; i++)
                {
                    string id = Convert.ToString(lines.Rows[i][0]);
                    int qty = lines.Columns.Count > 1 ? Convert.ToInt32(lines.Rows[i][1]) : 1;
                    priceinfo price = Price(id, i, catalogue);
                    total += qty * (price.NetPrice - price.DiscountTotal + price.TaxTotal);
                    items.Add(qty + " x " + price.ProductName);
                }
                int orderId = ++lastOrderId;
                string company = Convert.ToString(request.dsOrderPartner.Tables[0].Rows[0]["NAME"]);
                Orders.Add(orderId + ";" + request.email + ";" + company + ";" + string.Join(", ", items) + ";" + total.ToString("0.00") + " EUR;unpaid");
                Mail(request.email, "Order " + orderId + " for " + company + ": " + string.Join(", ", items) + ", " + total.ToString("0.00") + " EUR, awaiting payment.");
                return new PurchaseLicenses_2_0Response(
                    Failed("Order " + orderId + " (" + string.Join(", ", items) + ", " + total.ToString("0.00") + " EUR) has been registered for " + company + ". It is unpaid: the licences are issued once the payment arrives."),
                    false, orderId, account.Status);
            }
        }

        /// <summary>Every licence request is refused; no licence is generated.</summary>
        public GetLicenseInfo_2_0Response GetLicenseInfo_2_0(GetLicenseInfo_2_0Request request)
        {
            lock (sync)
            {
                ClientModuleLicenseStatus status = request.licenseStatus ?? new ClientModuleLicenseStatus();
                status.CanGenerate = false;
                status.GeneratedLicense = null;
                Licences l;
                string message;
                if (licences.TryGetValue(status.ModuleGuid, out l))
                {
                    status.MaxLicenseCount = l.MaxLicenseCount;
                    status.CurrentLicenseCount = l.Computers.Count(c => !c.InActivated);
                    status.LicensedComputers = l.Computers.ToArray();
                    message = status.CurrentLicenseCount >= status.MaxLicenseCount
                        ? "All " + status.MaxLicenseCount + " licence(s) of this module are in use on other computers. Inactivate an old installation or buy additional licences."
                        : "No licence can be generated for this computer.";
                }
                else
                {
                    status.MaxLicenseCount = 0;
                    status.CurrentLicenseCount = 0;
                    status.LicensedComputers = new LicensedClientComputer[0];
                    message = "No licence has been purchased for this module.";
                }
                return new GetLicenseInfo_2_0Response(Failed(message), false, status, request.accountStatus);
            }
        }

        /// <summary>Inactivates the computer whose fingerprint the request names.</summary>
        public InactivateLicense_2_0Response InactivateLicense_2_0(InactivateLicense_2_0Request request)
        {
            lock (sync)
            {
                ClientModuleLicenseStatus status = request.licenseStatus;
                Licences l;
                LicensedClientComputer computer = null;
                if (status != null && licences.TryGetValue(status.ModuleGuid, out l))
                {
                    computer = l.Computers.FirstOrDefault(c => !c.InActivated && c.ComputerHWFingerprint == status.RequestedHWFingerprint);
                    if (computer != null)
                    {
                        computer.InActivated = true;
                        computer.InActivatedAt = DateTime.Now;
                        computer.InActivatedBy = status.RequestedUserId;
                        computer.InActivatedFromIP = "127.0.0.1";
                    }
                    status.MaxLicenseCount = l.MaxLicenseCount;
                    status.CurrentLicenseCount = l.Computers.Count(c => !c.InActivated);
                    status.LicensedComputers = l.Computers.ToArray();
                }
                if (computer == null)
                    return new InactivateLicense_2_0Response(Failed("No active installation has this fingerprint."), false, status, request.accountStatus);
                return new InactivateLicense_2_0Response(Ok(), true, status, request.accountStatus);
            }
        }

        #endregion

        #region Operations the program does not call

        public GetLicenseInfoResponse GetLicenseInfo(GetLicenseInfoRequest request) { throw new NotSupportedException(); }
        public InactivateLicenseResponse InactivateLicense(InactivateLicenseRequest request) { throw new NotSupportedException(); }
        public GetUpdateXMLResponse GetUpdateXML(GetUpdateXMLRequest request) { throw new NotSupportedException(); }

        #endregion

        #region Task forms of the contract (the program calls the synchronous ones)

        public Task<GetLicenseInfoResponse> GetLicenseInfoAsync(GetLicenseInfoRequest request) { return Task.FromResult(GetLicenseInfo(request)); }
        public Task<GetLicenseInfo_2_0Response> GetLicenseInfo_2_0Async(GetLicenseInfo_2_0Request request) { return Task.FromResult(GetLicenseInfo_2_0(request)); }
        public Task<InactivateLicenseResponse> InactivateLicenseAsync(InactivateLicenseRequest request) { return Task.FromResult(InactivateLicense(request)); }
        public Task<InactivateLicense_2_0Response> InactivateLicense_2_0Async(InactivateLicense_2_0Request request) { return Task.FromResult(InactivateLicense_2_0(request)); }
        public Task<GetUpdateXMLResponse> GetUpdateXMLAsync(GetUpdateXMLRequest request) { return Task.FromResult(GetUpdateXML(request)); }
        public Task<GetUpdateXML_2_0Response> GetUpdateXML_2_0Async(GetUpdateXML_2_0Request request) { return Task.FromResult(GetUpdateXML_2_0(request)); }
        public Task<GetLicensePriceList_2_0Response> GetLicensePriceList_2_0Async(GetLicensePriceList_2_0Request request) { return Task.FromResult(GetLicensePriceList_2_0(request)); }
        public Task<PurchaseLicenses_2_0Response> PurchaseLicenses_2_0Async(PurchaseLicenses_2_0Request request) { return Task.FromResult(PurchaseLicenses_2_0(request)); }
        public Task<FindAvilysWebStoreUser_2_0Response> FindAvilysWebStoreUser_2_0Async(FindAvilysWebStoreUser_2_0Request request) { return Task.FromResult(FindAvilysWebStoreUser_2_0(request)); }
        public Task<LoginAvilysWebStoreUser_2_0Response> LoginAvilysWebStoreUser_2_0Async(LoginAvilysWebStoreUser_2_0Request request) { return Task.FromResult(LoginAvilysWebStoreUser_2_0(request)); }
        public Task<ChangeAvilysWebStoreUserPassword_2_0Response> ChangeAvilysWebStoreUserPassword_2_0Async(ChangeAvilysWebStoreUserPassword_2_0Request request) { return Task.FromResult(ChangeAvilysWebStoreUserPassword_2_0(request)); }
        public Task<RequestAvilysWebStoreUserPasswordReset_2_0Response> RequestAvilysWebStoreUserPasswordReset_2_0Async(RequestAvilysWebStoreUserPasswordReset_2_0Request request) { return Task.FromResult(RequestAvilysWebStoreUserPasswordReset_2_0(request)); }
        public Task<ResetAvilysWebStoreUserPassword_2_0Response> ResetAvilysWebStoreUserPassword_2_0Async(ResetAvilysWebStoreUserPassword_2_0Request request) { return Task.FromResult(ResetAvilysWebStoreUserPassword_2_0(request)); }
        public Task<ActivateAvilysWebStoreUser_2_0Response> ActivateAvilysWebStoreUser_2_0Async(ActivateAvilysWebStoreUser_2_0Request request) { return Task.FromResult(ActivateAvilysWebStoreUser_2_0(request)); }
        public Task<RegisterAvilysWebStoreUser_2_0Response> RegisterAvilysWebStoreUser_2_0Async(RegisterAvilysWebStoreUser_2_0Request request) { return Task.FromResult(RegisterAvilysWebStoreUser_2_0(request)); }
        public Task<ResendAvilysWebStoreUserActivationKey_2_0Response> ResendAvilysWebStoreUserActivationKey_2_0Async(ResendAvilysWebStoreUserActivationKey_2_0Request request) { return Task.FromResult(ResendAvilysWebStoreUserActivationKey_2_0(request)); }
        public Task<GetCurrentWSVersionResponse> GetCurrentWSVersionAsync(GetCurrentWSVersionRequest request) { return Task.FromResult(GetCurrentWSVersion(request)); }

        #endregion
    }
}
