// Stand-in for the account that a channel SDK's own sign-in screen would ask for: the person running the game gives it.
using System;

/// <summary>
/// The account the person running the game gives: set Account/Password here (a test or the host),
/// or the environment variables GAME_ACCOUNT / GAME_PASSWORD. There is no built-in account.
/// </summary>
public static class SDKAccount
{
    public static string Account;
    public static string Password;

    public static string GivenAccount()
    {
        if (!string.IsNullOrEmpty(Account))
        {
            return Account;
        }
        return Environment.GetEnvironmentVariable("GAME_ACCOUNT");
    }

    public static string GivenPassword()
    {
        if (!string.IsNullOrEmpty(Password))
        {
            return Password;
        }
        return Environment.GetEnvironmentVariable("GAME_PASSWORD");
    }

    // A session token for a signed-in account (what the channel would hand back with the user id)
    public static string MakeToken(string userId)
    {
        return PalmLoginSDK.MD5(userId + ":" + DateTime.UtcNow.Ticks);
    }
}
