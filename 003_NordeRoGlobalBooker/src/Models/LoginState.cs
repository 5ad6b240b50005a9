namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Session state of the model; its setter starts the loading that belongs to each state.
    /// </summary>
    public enum LoginState
    {
        LoggedOut,
        LoggingIn,
        LoggedIn,
        LoggingOut,
        OpenAuthLoggingIn,
        InvalidUserNamePassword,
        OpenAuthRegistrationRequired,
        Signup,
        InRegistration,
        LoginFailed,
        CheckForSignUpFailed
    }
}
