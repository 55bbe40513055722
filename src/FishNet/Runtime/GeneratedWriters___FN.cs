/*
 * Turns a set of game message and state types into bytes on a FishNet Writer, one field at a time.
 * At startup it also stores each of these methods, along with the library's built-in writers for
 * primitive and engine types, in the static GenericWriter<T> slots, so that a generic write of T
 * can find its writer. Larger writers reuse smaller ones. PlayerInputData passes its button
 * through ButtonType, the array writer loops over Write___PlayerInputData, and ReconcileData uses
 * Ushort3 for position and velocity. The order and width of fields in each method are the wire
 * format, so the matching reader must read them back identically.
 */
using FishNet;
using FishNet.Broadcast;
using FishNet.Connection;
using FishNet.Managing;
using FishNet.Object;
using FishNet.Object.Synchronizing.Internal;
using FishNet.Serializing;
using FishNet.Transporting;
using UnityEngine;
using Quarito;

namespace FishNet.Runtime
{
    public static class GeneratedWriters___FN
    {
        /// <summary>
        /// Sends only the access token, as one string.
        /// </summary>
        public static void Write___AuthenReq(FishNet.Serializing.Writer writer, global::AuthenReq value)
        {
            writer.WriteString(value.accessToken);
        }

        /// <summary>
        /// The order on the wire is userId, then userName. A reader that swaps them would silently
        /// exchange the two values.
        /// </summary>
        public static void Write___AuthenRes(FishNet.Serializing.Writer writer, global::AuthenRes value)
        {
            writer.WriteString(value.userId);
            writer.WriteString(value.userName);
        }

        public static void Write___PlayerInputData(FishNet.Serializing.Writer writer, global::PlayerInputData value)
        {
            // The button goes out as a single byte through ButtonType. The direction is already a
            // byte, so it is written as is.
            ButtonType(writer, value.ButtonType);
            writer.WriteByte(value.EncodedDirection);
            writer.WriteBoolean(value.IsOnGround);
            // The tick uses the packed form, so small tick numbers take fewer bytes than a fixed
            // four.
            writer.WriteUInt32(value.Generated___Tick, FishNet.Serializing.AutoPackType.Packed);
        }

        /// <summary>
        /// The cast to byte makes each button value exactly one byte wide on the wire. The reader
        /// has to cast it back to the same enum.
        /// </summary>
        public static void ButtonType(FishNet.Serializing.Writer writer, Quantum.InputButtonType value)
        {
            writer.WriteByte((byte)value);
        }

        public static void ArrayPlayerInput(FishNet.Serializing.Writer writer, global::PlayerInputData[] value)
        {
            // Null is kept separate from an empty array. Null writes the count
            // unchecked((uint)-1), which is uint.MaxValue, while an empty array writes 0.
            if (value == null)
            {
                writer.WritePackedWhole(unchecked((uint) -1));
                return;
            }

            // Sends the count, then each element in index order. For example, three inputs write 3
            // followed by three PlayerInputData records, and the reader loops the same number of
            // times.
            writer.WritePackedWhole((uint)value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                Write___PlayerInputData(writer, value[i]);
            }
        }

        /// <summary>
        /// Position and velocity each take three ushorts, which is six bytes apiece. The Y-axis
        /// euler value takes one byte. That makes a fixed 13 bytes, followed by the packed tick.
        /// </summary>
        public static void ReconcileData(FishNet.Serializing.Writer writer, global::CharacterMovement.ReconcileData value)
        {
            Ushort3(writer, value.Position);
            writer.WriteByte(value.EulerYAxis);
            Ushort3(writer, value.Velocity);
            writer.WriteUInt32(value.Generated___Tick, FishNet.Serializing.AutoPackType.Packed);
        }

        /// <summary>
        /// Writes x, y, z as fixed two-byte values, six bytes in all, with no packing. Any reader
        /// must use the same order.
        /// </summary>
        public static void Ushort3(FishNet.Serializing.Writer writer, global::Quarito.Ushort3 value)
        {
            writer.WriteUInt16(value.x);
            writer.WriteUInt16(value.y);
            writer.WriteUInt16(value.z);
        }

        /// <summary>
        /// Writes x, y, z as three single bytes, three bytes in all.
        /// </summary>
        public static void Quarter3(FishNet.Serializing.Writer writer, global::Quarito.Quarter3 value)
        {
            writer.WriteByte(value.x);
            writer.WriteByte(value.y);
            writer.WriteByte(value.z);
        }

        /// <summary>
        /// Writes six packed ints in this order: skin, glow, footprint, dance, back bling, fly
        /// craft. Adding, removing or reordering one changes the format for both sides.
        /// </summary>
        public static void Write___CosmeticData(FishNet.Serializing.Writer writer, global::CosmeticData value)
        {
            writer.WriteInt32(value.SkinID, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteInt32(value.GlowID, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteInt32(value.FootprintID, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteInt32(value.DanceID, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteInt32(value.BackBlingID, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteInt32(value.FlyCraftID, FishNet.Serializing.AutoPackType.Packed);
        }

        /// <summary>
        /// Puts only UserName on the wire.
        /// </summary>
        public static void Write___UserInfo(FishNet.Serializing.Writer writer, global::UserInfo value)
        {
            writer.WriteString(value.UserName);
        }

        public static void RoomDetails(FishNet.Serializing.Writer writer, FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases.RoomDetails value)
        {
            // A leading boolean marks null. Here true means the value is null, which is the
            // reverse of a "has value" flag. A null value writes just that one true and nothing
            // else.
            if (value == null)
            {
                writer.WriteBoolean(true);
                return;
            }
            else
            {
                // False tells the reader that the five fields below follow.
                writer.WriteBoolean(false);
            }

            // Field order is Name, MaxPlayers (packed), then the three flags IsStarted,
            // IsPassworded and LockOnStart, each written as a boolean.
            writer.WriteString(value.Name);
            writer.WriteInt32(value.MaxPlayers, FishNet.Serializing.AutoPackType.Packed);
            writer.WriteBoolean(value.IsStarted);
            writer.WriteBoolean(value.IsPassworded);
            writer.WriteBoolean(value.LockOnStart);
        }

        /// <summary>
        /// The attribute makes Unity call this method when the game loads at runtime, so the slots
        /// are filled without any caller code.
        /// </summary>
        [UnityEngine.RuntimeInitializeOnLoadMethod]
        internal static void InitializeOnce()
        {
            // Each assignment stores a writer in the static slot for one type T, and assigning
            // again replaces the writer already there. Writers that take a pack-type argument go
            // into WriteAutoPack: int, uint, long, ulong, float, Vector2Int, Vector3Int, Color and
            // Quaternion. All other writers go into Write. The built-in library writers come
            // first, then the writers defined above.
            FishNet.Serializing.GenericWriter<byte>.Write = FishNet.Serializing.WriterExtensions.WriteByte;FishNet.Serializing.GenericWriter<byte[]>.Write = FishNet.Serializing.WriterExtensions.WriteBytesAndSize;FishNet.Serializing.GenericWriter<sbyte>.Write = FishNet.Serializing.WriterExtensions.WriteSByte;FishNet.Serializing.GenericWriter<char>.Write = FishNet.Serializing.WriterExtensions.WriteChar;FishNet.Serializing.GenericWriter<bool>.Write = FishNet.Serializing.WriterExtensions.WriteBoolean;FishNet.Serializing.GenericWriter<ushort>.Write = FishNet.Serializing.WriterExtensions.WriteUInt16;FishNet.Serializing.GenericWriter<short>.Write = FishNet.Serializing.WriterExtensions.WriteInt16;FishNet.Serializing.GenericWriter<int>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteInt32;FishNet.Serializing.GenericWriter<uint>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteUInt32;FishNet.Serializing.GenericWriter<long>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteInt64;FishNet.Serializing.GenericWriter<ulong>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteUInt64;FishNet.Serializing.GenericWriter<float>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteSingle;FishNet.Serializing.GenericWriter<double>.Write = FishNet.Serializing.WriterExtensions.WriteDouble;FishNet.Serializing.GenericWriter<decimal>.Write = FishNet.Serializing.WriterExtensions.WriteDecimal;FishNet.Serializing.GenericWriter<string>.Write = FishNet.Serializing.WriterExtensions.WriteString;FishNet.Serializing.GenericWriter<System.ArraySegment<byte>>.Write = FishNet.Serializing.WriterExtensions.WriteArraySegmentAndSize;FishNet.Serializing.GenericWriter<UnityEngine.Vector2>.Write = FishNet.Serializing.WriterExtensions.WriteVector2;FishNet.Serializing.GenericWriter<UnityEngine.Vector3>.Write = FishNet.Serializing.WriterExtensions.WriteVector3;FishNet.Serializing.GenericWriter<UnityEngine.Vector4>.Write = FishNet.Serializing.WriterExtensions.WriteVector4;FishNet.Serializing.GenericWriter<UnityEngine.Vector2Int>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteVector2Int;FishNet.Serializing.GenericWriter<UnityEngine.Vector3Int>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteVector3Int;FishNet.Serializing.GenericWriter<UnityEngine.Color>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteColor;FishNet.Serializing.GenericWriter<UnityEngine.Color32>.Write = FishNet.Serializing.WriterExtensions.WriteColor32;FishNet.Serializing.GenericWriter<UnityEngine.Quaternion>.WriteAutoPack = FishNet.Serializing.WriterExtensions.WriteQuaternion;FishNet.Serializing.GenericWriter<UnityEngine.Rect>.Write = FishNet.Serializing.WriterExtensions.WriteRect;FishNet.Serializing.GenericWriter<UnityEngine.Plane>.Write = FishNet.Serializing.WriterExtensions.WritePlane;FishNet.Serializing.GenericWriter<UnityEngine.Ray>.Write = FishNet.Serializing.WriterExtensions.WriteRay;FishNet.Serializing.GenericWriter<UnityEngine.Ray2D>.Write = FishNet.Serializing.WriterExtensions.WriteRay2D;FishNet.Serializing.GenericWriter<UnityEngine.Matrix4x4>.Write = FishNet.Serializing.WriterExtensions.WriteMatrix4x4;FishNet.Serializing.GenericWriter<System.Guid>.Write = FishNet.Serializing.WriterExtensions.WriteGuidAllocated;FishNet.Serializing.GenericWriter<UnityEngine.GameObject>.Write = FishNet.Serializing.WriterExtensions.WriteGameObject;FishNet.Serializing.GenericWriter<UnityEngine.Transform>.Write = FishNet.Serializing.WriterExtensions.WriteTransform;FishNet.Serializing.GenericWriter<FishNet.Object.NetworkObject>.Write = FishNet.Serializing.WriterExtensions.WriteNetworkObject;FishNet.Serializing.GenericWriter<FishNet.Object.NetworkBehaviour>.Write = FishNet.Serializing.WriterExtensions.WriteNetworkBehaviour;FishNet.Serializing.GenericWriter<FishNet.Transporting.Channel>.Write = FishNet.Serializing.WriterExtensions.WriteChannel;FishNet.Serializing.GenericWriter<FishNet.Connection.NetworkConnection>.Write = FishNet.Serializing.WriterExtensions.WriteNetworkConnection;FishNet.Serializing.GenericWriter<global::AuthenReq>.Write = Write___AuthenReq;FishNet.Serializing.GenericWriter<global::AuthenRes>.Write = Write___AuthenRes;FishNet.Serializing.GenericWriter<global::PlayerInputData>.Write = Write___PlayerInputData;FishNet.Serializing.GenericWriter<Quantum.InputButtonType>.Write = ButtonType;FishNet.Serializing.GenericWriter<global::PlayerInputData[]>.Write = ArrayPlayerInput;FishNet.Serializing.GenericWriter<global::CharacterMovement.ReconcileData>.Write = ReconcileData;FishNet.Serializing.GenericWriter<global::Quarito.Ushort3>.Write = Ushort3;FishNet.Serializing.GenericWriter<global::Quarito.Quarter3>.Write = Quarter3;FishNet.Serializing.GenericWriter<global::CosmeticData>.Write = Write___CosmeticData;FishNet.Serializing.GenericWriter<global::UserInfo>.Write = Write___UserInfo;FishNet.Serializing.GenericWriter<FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases.RoomDetails>.Write = RoomDetails;
        }
    }
}
