using System;

namespace Quarito.ThetaAuthAPI
{
    /// <summary>
    /// Links the signed-in player to an email: the code is the one mailed to that email.
    /// </summary>
    [Serializable]
    public struct CreateAccountRequestModel
    {
        public string email;
        public int code;
        public string deviceId;
    }
}
