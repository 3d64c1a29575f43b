/*
 * Loads and saves a ClientConfigration as a binary-serialized file, by default under the user's
 * ApplicationData folder. Saving encrypts ProxyPWD with Triple DES and Base64 just for the write
 * and puts the plain value back afterwards; loading restricts the stream to the ClientConfigration
 * type through a nested binder, then decrypts ProxyPWD. EncString and DecString derive key and IV
 * the same way through ResizeBytesArray, so a password written by one reads back only through the
 * other with the same keying string. Load returns null when the file is absent or will not
 * deserialize.
 */
using System;
using System.Linq;
using System.Text;
using DrameVia;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DrameVia
{
    public class HabConfigrationManager
    {
        #region Constants

        /// <summary>
        /// アプリケーション設定ファイルが格納されているディレクトリのデフォルト値
        /// 各ユーザのApplicationData配下
        /// </summary>
        public const string DEFAULT_CONFIG_DIRECTORY = @"\BBS.HierarchicalAddressBookMaintenanceTool";

        /// <summary>
        /// クライアント設定ファイルのデフォルト値
        /// </summary>
        public const string DEFAULT_CONFIG_FILE = "habmainteconfigration.config";

        #endregion

        /// <summary>
        /// 規定のパスからシリアライズファイルを読み込んで返す
        /// </summary>
        /// <returns></returns>
        public ClientConfigration LoadClientConfigration()
        {
            // ApplicationData plus the directory constant, which begins with a backslash, gives a
            // folder directly under the roaming profile.
            return LoadClientConfigration(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY, DEFAULT_CONFIG_FILE);
        }

        /// <summary>
        /// シリアライズファイルを読み込んで返す。
        /// ファイルが存在しない場合や読み込めない場合はnullを返す
        /// </summary>
        /// <param name="ConfigFilePath"></param>
        /// <param name="ConfigFileName"></param>
        /// <returns></returns>
        public ClientConfigration LoadClientConfigration(string ConfigFilePath, string ConfigFileName)
        {
            // Paths are joined with a literal backslash, so ConfigFilePath is expected without a
            // trailing separator.
            if (!File.Exists(ConfigFilePath + @"\" + ConfigFileName))
            {
                return null;
            }

            ClientConfigration conf = new ClientConfigration();
            IFormatter formatter = new BinaryFormatter();
            // The binder rejects any type other than ClientConfigration by throwing, which the
            // catch below turns into a null result.
            formatter.Binder = new ClientConfigrationBinder();
            // Opening the stream is outside the try, so a file that exists but cannot be opened
            // throws to the caller rather than returning null.
            using (FileStream stream = new FileStream(ConfigFilePath + @"\" + ConfigFileName, FileMode.Open))
            {
                try
                {
                    conf = (ClientConfigration)formatter.Deserialize(stream);
                }
                catch
                {
                    conf = null;
                }
            }

            if (conf == null) { return conf; }

            if (!string.IsNullOrEmpty(conf.ProxyPWD))
            {
                // DecString returns an empty string when decryption fails, so a damaged password
                // loads as empty instead of failing the whole load.
                conf.ProxyPWD = DecString(conf.ProxyPWD);
            }

            return conf;
        }

        /// <summary>
        /// 規定のパスにシリアライズファイルを格納
        /// </summary>
        /// <param name="conf"></param>
        public void SaveClientConfigration(ClientConfigration conf)
        {
            SaveClientConfigration(conf, System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + DEFAULT_CONFIG_DIRECTORY, DEFAULT_CONFIG_FILE);
        }

        /// <summary>
        /// 設定ファイル出力
        /// </summary>
        /// <param name="conf"></param>
        public void SaveClientConfigration(ClientConfigration conf, string ConfigFilePath, string ConfigFileName)
        {
            string wk_conf_proxypwd = string.Empty;

            // The plain password is swapped for its encrypted form on the caller's object only
            // during serialization; the finally block restores it even if writing fails.
            try
            {
                // When ProxyPWD is null or empty, wk_conf_proxypwd stays empty, so after saving a
                // null ProxyPWD becomes an empty string.
                if (!string.IsNullOrEmpty(conf.ProxyPWD))
                {
                    wk_conf_proxypwd = conf.ProxyPWD;
                    conf.ProxyPWD = EncString(wk_conf_proxypwd);
                }

                if (!Directory.Exists(ConfigFilePath))
                {
                    Directory.CreateDirectory(ConfigFilePath);
                }
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create replaces any existing file, truncating it first.
                using (FileStream stream = new FileStream(ConfigFilePath + @"\" + ConfigFileName, FileMode.Create))
                {
                    formatter.Serialize(stream, conf);
                }
            }
            finally
            {
                conf.ProxyPWD = wk_conf_proxypwd;
            }

        }

        /// <summary>
        /// String->Base64
        /// </summary>
        public string EncString(string str)
        {
            try
            {
                // Text is taken as UTF-16 bytes, two per character; with the provider's default
                // CBC mode and PKCS7 padding, a 3-character password (6 bytes) pads to one 8-byte
                // block and gives 12 Base64 characters, while 4 characters (8 bytes) gain a full
                // padding block, 16 bytes, 24 characters.
                var unencodedBytes = Encoding.Unicode.GetBytes(str);

                string PasswordEncryptKeyingString = "PLACEHOLDER_ENCRYPTION_KEY";

                var keyBytes = Encoding.UTF8.GetBytes(PasswordEncryptKeyingString);
                // ３ＤＥＳで暗号化するためにサービスプロバイダーを使用
                using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider())
                {
                    // Key and IV come from the same keying bytes fitted to each length, a 24-byte
                    // key and 8-byte IV at the provider's default key size, so DecString must
                    // repeat exactly this derivation.
                    tripleDes.Key = ResizeBytesArray(keyBytes, tripleDes.Key.Length);
                    tripleDes.IV = ResizeBytesArray(keyBytes, tripleDes.IV.Length);

                    //暗号化用オブジェクトを作成
                    using (ICryptoTransform encryptor = tripleDes.CreateEncryptor())
                    {
                        using (MemoryStream msEncrypt = new MemoryStream())
                        {
                            using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                            {
                                csEncrypt.Write(unencodedBytes, 0, unencodedBytes.Length);
                                // Closing the CryptoStream writes the final padded block; ToArray
                                // is read after it because MemoryStream.ToArray still works on a
                                // closed stream.
                                csEncrypt.Close();
                                var encodedBytes = msEncrypt.ToArray();
                                msEncrypt.Close();
                                return System.Convert.ToBase64String(encodedBytes);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including a null input, yields an empty string instead of an
                // exception.
                return "";
            }
        }

        /// <summary>
        /// Base64->String　
        /// </summary>
        public string DecString(string strPassword)
        {
            try
            {
                // Invalid Base64 throws here and is caught below.
                var encodedBytes = System.Convert.FromBase64String(strPassword);

                string PasswordEncryptKeyingString = "PLACEHOLDER_ENCRYPTION_KEY";

                var keyBytes = Encoding.UTF8.GetBytes(PasswordEncryptKeyingString);
                using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider())
                {
                    tripleDes.Key = ResizeBytesArray(keyBytes, tripleDes.Key.Length);
                    tripleDes.IV = ResizeBytesArray(keyBytes, tripleDes.IV.Length);

                    //復号化用オブジェクトを作成
                    using (ICryptoTransform decryptor = tripleDes.CreateDecryptor())
                    {
                        using (MemoryStream msDecrypt = new MemoryStream())
                        {
                            using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Write))
                            {
                                csDecrypt.Write(encodedBytes, 0, encodedBytes.Length);
                                // Close runs the final block through the decryptor, where a wrong
                                // key or damaged data typically fails the padding check and lands
                                // in the catch.
                                csDecrypt.Close();
                                var unencodedBytes = msDecrypt.ToArray();
                                msDecrypt.Close();
                                // Decoded as UTF-16 to match EncString's encoding.
                                return Encoding.Unicode.GetString(unencodedBytes);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Failures return an empty string, so callers cannot tell a failed decryption from
                // an empty password.
                return "";
            }
        }

        /// <summary>
        /// 暗号化・復号化に使用する鍵のサイズに合わせてバイト配列を調整する
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="newSize"></param>
        /// <returns></returns>
        private byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // Shorter input is copied and zero-padded. Longer input is XOR-folded cyclically:
            // with 10 bytes and newSize 8, bytes 8 and 9 are XORed into positions 0 and 1.
            byte[] newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[i] = bytes[i];
                }
            }
            else
            {
                int pos = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[pos] ^= bytes[i];
                    pos++;
                    if (pos >= newBytes.Length)
                        pos = 0;
                }
            }
            return newBytes;
        }

        /// <summary>
        /// 逆シリアル化で許可する型をクライアント設定クラスに限定する
        /// </summary>
        private sealed class ClientConfigrationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the full type name is compared; the assembly name is ignored.
                if (typeName == typeof(ClientConfigration).FullName)
                {
                    return typeof(ClientConfigration);
                }
                // Any other type aborts deserialization with this exception.
                throw new SerializationException("許可されていない型です: " + typeName);
            }
        }
    }
}
