namespace Jalvorio.Oblenex
{
    /// <summary>
    /// The page WebStoreLoginForm2 shows: the e-mail check first, then the step the account's
    /// state calls for, and last the choice of the billing company for the purchase.
    /// </summary>
    public enum WebStoreLoginFormMode
    {
        Main,
        Login,
        ChangePassword,
        ResetPassword,
        Activate,
        Register,
        Partner
    }
}
