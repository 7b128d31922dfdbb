/*
 * Keeps values encrypted while they sit in memory and lets Easy Save persist them. Encrypt wraps
 * AES (RijndaelManaged) in ECB mode with ISO10126 padding and returns null instead of throwing on
 * failure. SecureVar<T> stores only the ciphertext. Its Value property encrypts on set and
 * decrypts and converts on get, by T. Write and Read expose the plain value to Easy Save, so the
 * value is stored as a plain T and re-encrypted on load.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel;
namespace SecureVariable
{
    public class Encrypt
    {
        /// <summary>
        /// The key is used as its UTF-8 bytes, so 32 single-byte characters give a 32-byte
        /// (256-bit) AES key; a length AES rejects makes both methods return null.
        /// </summary>
        public static string encryptKey = "REPLACE_WITH_32_CHARACTER_KEY___"; // 32자

        /// <summary>
        /// Encrypts the whole buffer in one TransformFinalBlock call; any exception is swallowed
        /// and null is returned.
        /// </summary>
        public static byte[] EncryptionValue(byte[] value, string key)
        {
            try
            {
                byte[] keyArry = Encoding.UTF8.GetBytes(key);
                RijndaelManaged aes = new RijndaelManaged();
                aes.Key = keyArry;
                aes.Mode = CipherMode.ECB;
                // ISO10126 fills padding with random bytes, so the same value encrypts to
                // different ciphertext each time, e.g. a 4-byte int always becomes one 16-byte
                // block but with varying content.
                aes.Padding = PaddingMode.ISO10126;

                ICryptoTransform rinDael = aes.CreateEncryptor();
                return rinDael.TransformFinalBlock(value, 0, value.Length);
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Mirror of EncryptionValue with the same key, mode and padding; ciphertext from any other
        /// settings, or a null input, ends in null.
        /// </summary>
        public static byte[] DecryptionValue(byte[] value, string key)
        {
            try
            {
                byte[] keyArry = Encoding.UTF8.GetBytes(key);
                RijndaelManaged aes = new RijndaelManaged();
                aes.Key = keyArry;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.ISO10126;

                ICryptoTransform rinDael = aes.CreateDecryptor();
                return rinDael.TransformFinalBlock(value, 0, value.Length);
            }
            catch
            {
            }
            return null;
        }
    }

    
    /// <summary>
    /// EditorBrowsable Never hides this type from IDE completion lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SecureVar<T> : ES2Type
    {
        public delegate void OnModifyData(SecureVar<T> data);
        /// <summary>
        /// Called after each assignment to Value with this instance.
        /// </summary>
        public OnModifyData onModifyData;

        /// <summary>
        /// Ciphertext of the current value; the plain value is not kept in any field.
        /// </summary>
        private byte[] value;
        #region Easy Save Serializer
        /// <summary>
        /// Starts with the encrypted form of the type's zero or empty value, so Value reads 0 or ""
        /// before anything is assigned.
        /// </summary>
        public SecureVar() : base(typeof(SecureVar<T>))
        {
            if (typeof(T) == typeof(int))
                value = Encrypt.EncryptionValue(BitConverter.GetBytes(0), Encrypt.encryptKey);
            else if (typeof(T) == typeof(long))
                value = Encrypt.EncryptionValue(BitConverter.GetBytes(0L), Encrypt.encryptKey);
            else if (typeof(T) == typeof(short))
                value = Encrypt.EncryptionValue(BitConverter.GetBytes((short)0), Encrypt.encryptKey);
            else if (typeof(T) == typeof(float))
                value = Encrypt.EncryptionValue(BitConverter.GetBytes((float)0), Encrypt.encryptKey);
            else if (typeof(T) == typeof(double))
                value = Encrypt.EncryptionValue(BitConverter.GetBytes((double)0), Encrypt.encryptKey);
            else if (typeof(T) == typeof(string))
                value = Encrypt.EncryptionValue(Encoding.UTF8.GetBytes(string.Empty), Encrypt.encryptKey);

            if (onModifyData != null)
                onModifyData.Invoke(this);
        }

        /// <summary>
        /// 값
        /// </summary>
        public T Value
        {
            get
            {
                // A null result from decryption falls back to default(T) instead of throwing.
                byte[] v = Encrypt.DecryptionValue(value, Encrypt.encryptKey);

                if (v == null)
                    return default(T);

                // Supported types are int, long, short, string and float; any other T reads as
                // default(T).
                if (typeof(T) == typeof(int))
                    return (T)(object)BitConverter.ToInt32(v, 0);
                if (typeof(T) == typeof(long))
                    return (T)(object)BitConverter.ToInt64(v, 0);
                if (typeof(T) == typeof(short))
                    return (T)(object)BitConverter.ToInt16(v, 0);
                if (typeof(T) == typeof(string))
                    return (T)(object)Encoding.UTF8.GetString(v);
                if (typeof(T) == typeof(float))
                    return (T)(object)BitConverter.ToSingle(v, 0);

                return default(T);
			}

			set
			{
                // The boxing casts match the typeof checks, so each branch converts only a value
                // of that exact type; a T outside the listed types leaves the stored ciphertext
                // unchanged.
                if (typeof(T) == typeof(int))
                    this.value = Encrypt.EncryptionValue(BitConverter.GetBytes((int)(object)value), Encrypt.encryptKey);
                else if (typeof(T) == typeof(long))
                    this.value = Encrypt.EncryptionValue(BitConverter.GetBytes((long)(object)value), Encrypt.encryptKey);
                else if (typeof(T) == typeof(short))
                    this.value = Encrypt.EncryptionValue(BitConverter.GetBytes((short)(object)value), Encrypt.encryptKey);
                else if (typeof(T) == typeof(string))
                    this.value = Encrypt.EncryptionValue(Encoding.UTF8.GetBytes((string)(object)value), Encrypt.encryptKey);
                else if (typeof(T) == typeof(float))
                    this.value = Encrypt.EncryptionValue(BitConverter.GetBytes((float)(object)value), Encrypt.encryptKey);

                if (onModifyData != null)
                    onModifyData.Invoke(this);
			}
        }

        /// <summary>
        /// Easy Save Write 포맷 정의
        /// </summary>
        /// <param name="data"></param>
        /// <param name="writer"></param>
        public override void Write(object data, ES2Writer writer)
        {
            SecureVar<T> _data = (SecureVar<T>)data;
            // Writes the decrypted value, so the file holds a plain T rather than ciphertext.
            writer.Write<T>(_data.Value);
        }

        /// <summary>
        /// Easy Save Read 포맷 정의
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public override object Read(ES2Reader reader)
        {
            // Assigning Value re-encrypts the value read, and onModifyData fires only if a caller
            // set it later, since a new instance has no handler.
            SecureVar<T> data = new SecureVar<T>();
            data.Value = reader.Read<T>();
            return data;
        }

        #endregion

        public void Save(string tag)
        {
            // Saves this instance under the tag, which goes through the Write override above.
            ES2.Save(this, tag);
        }
    }
}
