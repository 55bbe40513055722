/*
 * Request and response payloads for the auth service's profile calls: changing the avatar, the
 * avatar frame and the name, and checking whether the player may play.
 */
using System;
using Cysharp.Threading.Tasks;
using Quarito.Http;
using Quarito.Internal;

namespace Quarito.ThetaAuthAPI
{
    [Serializable]
    public struct ChangeAvatarFrameRequestModel
    {
        public int avatarFrameId;
    }
    [Serializable]
    public struct ChangeAvatarFrameResponseModel
    {
        public bool success;
        public int code;
    }

    [Serializable]
    public struct ChangeAvatarRequestModel
    {
        public int avatarId;
    }

    [Serializable]
    public struct ChangeAvatarResponseModel
    {
        public bool success;
        public int code;
    }

    public struct ChangeNameRequestModel
    {
        public string newName;
        public ChangeType changeType;

        /// <summary>
        /// Only Free is defined, at 1, so an unset changeType holds 0, which matches no member.
        /// </summary>
        public enum ChangeType
        {
            Free = 1
        }
    }

    [Serializable]
    public struct ChangeNameResponseModel
    {
        public ChangeNameFee fee;
    }

    [Serializable]
    public struct CheckPlayableResponseModel
    {
        public bool playable;
    }

}
