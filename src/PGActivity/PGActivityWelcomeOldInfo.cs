/*
 * Pairs a welcome-back activity config with its returning-player data.
 */
using UnityEngine;
using ixteTro;

public class PGActivityWelcomeOldInfo {
    public WSActivityInfo _baseInfo;
    public WelcomeOldInfo _welcomeOldInfo;

    public PGActivityWelcomeOldInfo()
    {

    }
}
