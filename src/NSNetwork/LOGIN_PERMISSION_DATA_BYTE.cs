using System;
using System.Text;

namespace NSNetwork
{
    /// <summary>
    /// An account's login data as the client and the servers exchange it: name (17 bytes), password
    /// (15 bytes), idx, checkkey, client_id and permission, 42 bytes in that order. Name and password
    /// are ASCII, zero-padded; the integers are in machine byte order like the other byte structs.
    /// Name and password are kept as strings, so copies of the struct never share a buffer.
    /// </summary>
    public struct LOGIN_PERMISSION_DATA_BYTE
    {
        const int NAME_OFFSET = 0;
        const int PASSWORD_OFFSET = NAME_OFFSET + NetworkConst.USER_EMAIL_LENGTH;
        const int IDX_OFFSET = PASSWORD_OFFSET + NetworkConst.USER_PASSWORD_LENGTH;
        const int CHECKKEY_OFFSET = IDX_OFFSET + 4;
        const int CLIENT_ID_OFFSET = CHECKKEY_OFFSET + 4;
        const int PERMISSION_OFFSET = CLIENT_ID_OFFSET + 1;
        const int BYTESIZE = PERMISSION_OFFSET + 1;

        private string name;
        private string password;

        /// <summary>
        /// The player's number, given by the server when it allows the login.
        /// </summary>
        public uint idx;

        /// <summary>
        /// Key the login server hands out with the transfer; 0 lets the server decide.
        /// </summary>
        public uint checkkey;

        public byte client_id;

        public byte permission;

        public void SetNamePassWord(string name, string password)
        {
            this.name = name;
            this.password = password;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }

        public int GetSize()
        {
            return BYTESIZE;
        }

        public byte[] GetBytes()
        {
            byte[] data = new byte[BYTESIZE];
            WriteText(data, NAME_OFFSET, NetworkConst.USER_EMAIL_LENGTH, name);
            WriteText(data, PASSWORD_OFFSET, NetworkConst.USER_PASSWORD_LENGTH, password);
            BitConverter.GetBytes(idx).CopyTo(data, IDX_OFFSET);
            BitConverter.GetBytes(checkkey).CopyTo(data, CHECKKEY_OFFSET);
            data[CLIENT_ID_OFFSET] = client_id;
            data[PERMISSION_OFFSET] = permission;
            return data;
        }

        /// <summary>
        /// Reads the 42 bytes that start at beginIdx.
        /// </summary>
        public void SetByte(byte[] data, int beginIdx)
        {
            name = ReadText(data, beginIdx + NAME_OFFSET, NetworkConst.USER_EMAIL_LENGTH);
            password = ReadText(data, beginIdx + PASSWORD_OFFSET, NetworkConst.USER_PASSWORD_LENGTH);
            idx = BitConverter.ToUInt32(data, beginIdx + IDX_OFFSET);
            checkkey = BitConverter.ToUInt32(data, beginIdx + CHECKKEY_OFFSET);
            client_id = data[beginIdx + CLIENT_ID_OFFSET];
            permission = data[beginIdx + PERMISSION_OFFSET];
        }

        /// <summary>
        /// Text longer than the field is cut to its length.
        /// </summary>
        private static void WriteText(byte[] data, int offset, int length, string text)
        {
            if (text == null)
            {
                return;
            }
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Array.Copy(bytes, 0, data, offset, Math.Min(bytes.Length, length));
        }

        /// <summary>
        /// Stops at the first zero byte.
        /// </summary>
        private static string ReadText(byte[] data, int offset, int length)
        {
            int end = Array.IndexOf(data, (byte)0, offset, length);
            return Encoding.ASCII.GetString(data, offset, (end < 0 ? offset + length : end) - offset);
        }
    }
}
