/*
 * Stores ints, floats and strings in Unity PlayerPrefs as Base64 text that holds a ten-letter
 * check tag followed by the value XORed with a pad derived from the encryption key and the
 * preference's own key name. Encrypt builds that form, Decrypt reverses it and recomputes the tag
 * to detect edits, and the typed Get and Set methods wrap the pair. Init assigns the encryption
 * key once, and each encode, decode and tag path calls it first so the key is in place before use.
 */
using System;
using UnityEngine;

namespace PRIDALIN
{
    public class PlayerPrefsX
    {

        /// <summary>
        /// Guards Init so SetKey runs only on the first call; later calls return at once.
        /// </summary>
        private static bool initiated = false;
        private static string MD5_KEY = "YOUR_HASH_KEY";
        private static int lengthOfFinalMD5 = 10;
        private static string Key = "YOUR_DEFAULT_KEY";


        /// <summary>
        /// Builds the check tag: for each position it folds every data character through a scaled
        /// sum and then an XOR, with the key index j carrying over from one position to the next,
        /// and maps the result to a letter. Example: a folded value of 7 becomes 135, and 135 % 26
        /// is 5, giving 'F'.
        /// </summary>
        public static string CustomMD5(string data)
        {
            Init();
            char[] md5 = new char[lengthOfFinalMD5];
            for (int i = 0; i < lengthOfFinalMD5; i++)
            {
                md5[i] = (char) 0;
            }
            int j = 0;
            for (int i = 0; i < lengthOfFinalMD5; i++)
            {
                for (int k = 0; k < data.Length; k++)
                {
                    md5[i] = (char) ((md5[i] + data[k] + MD5_KEY[j] + i)*0.25f);
                    j++;
                    if (j == MD5_KEY.Length)
                    {
                        j = 0;
                    }
                }
                for (int k = 0; k < data.Length; k++)
                {
                    md5[i] = (char) (md5[i] ^ data[k] ^ MD5_KEY[j]);
                    j++;
                    if (j == MD5_KEY.Length)
                    {
                        j = 0;
                    }
                }
                int c = md5[i];
                c += 128;
                // The modulo maps every value to one of 26 letters, so each tag character is an
                // uppercase letter from A to Z.
                c = (c % 26) + 'A';
                md5[i] = (char) c;

            }

            

            return new string(md5);

        }



        public static string DecodeFrom64(string encodedData)
        {
            var encodedDataAsBytes = System.Convert.FromBase64String(encodedData);

            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// Returns false with "&lt;&lt;0&gt;&gt;" when the recomputed tag differs, and false with
        /// an empty string when anything throws, such as invalid Base64 or text shorter than the
        /// tag; the out value is set on every path.
        /// </summary>
        public static bool Decrypt(string encodedData, out string data, string additionalKey)
        {
            try
            {
                Init();
                string encryptedString = DecodeFrom64(encodedData);
                string md5Key = encryptedString.Substring(0, lengthOfFinalMD5);
                char[] tempData = new char[encryptedString.Length - lengthOfFinalMD5];
                for (int i = lengthOfFinalMD5; i < encryptedString.Length; i++)
                {
                    tempData[i - lengthOfFinalMD5] = encryptedString[i];
                }
                char[] decryptedData = new char[tempData.Length];
                var diffuseAdditional = DiffuseStrings(Key, additionalKey);
                int j = 0;
                for (int i = 0; i < tempData.Length; i++)
                {
                    if (j == diffuseAdditional.Length)
                    {
                        j = 0;
                    }
                    // XOR is its own inverse, so applying the same cycling pad that Encrypt used
                    // restores the original characters.
                    decryptedData[i] = (char)(tempData[i] ^ diffuseAdditional[j]);
                    j++;
                }
                string dataString = new string(decryptedData);

                // The tag covers the decrypted text plus the key name, so a value copied under
                // another key name changes both the pad and the tag input.
                string finalMD5Temp = CustomMD5(dataString + additionalKey);

                if (finalMD5Temp != md5Key)
                {
                    data = "<<0>>";
                    return false;
                }
                data = dataString;
                return true;
            }
            catch
            {
                data = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// XORs each character of d1 with every character of d2; because XOR order does not matter,
        /// each position is changed by the same combined value, and the result always has d1's
        /// length.
        /// </summary>
        private static char[] DiffuseStrings(string d1, string d2)
        {
            char[] cd1 = d1.ToCharArray();
            char[] cd2 = d2.ToCharArray();

            char[] resultant = new char[cd1.Length];
            for (int i = 0; i < cd1.Length; i++)
            {
                resultant[i] = cd1[i];

                for (int j = 0; j < cd2.Length; j++)
                {
                    resultant[i] ^= cd2[j];
                }

            }

            return resultant;
        }

        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes = System.Text.Encoding.UTF8.GetBytes(toEncode);

            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>
        /// The tag is computed on the plaintext before the XOR, and tag plus ciphertext are
        /// Base64-encoded together as UTF-8.
        /// </summary>
        public static string Encrypt(string data, string additionalKey)
        {
            Init();
            int j = 0;
            char[] encryptData = data.ToCharArray();
            var diffuseAdditional = DiffuseStrings(Key, additionalKey);
            for (int i = 0; i < data.Length; i++)
            {
                if (j == diffuseAdditional.Length)
                {
                    j = 0;
                }
                encryptData[i] = (char)(data[i] ^ diffuseAdditional[j]);
                j++;
            }
            string EncryptDataString = new string(encryptData);
            var finalMd5 = CustomMD5(data + additionalKey);
            return EncodeTo64(finalMd5 + EncryptDataString);
        }

        public static bool GetFloat(string key, out float data)
        {

            // A missing key counts as success with a default of 0, while a failed check returns
            // false with -1, so callers must read the result to tell them apart.
            if (!PlayerPrefs.HasKey(key))
            {
                data = 0;
                return true;
            }

            string st;
            if (Decrypt(PlayerPrefs.GetString(key), out st, key))
            {

                data = float.Parse(st);
                return true;
            }
            data = -1;
            return false;
        }
        public static bool GetInt(string key, out int data)
        {
          
            if (!PlayerPrefs.HasKey(key))
            {
                data = 0;
                return true;
            }
          
            string st;
            if (Decrypt(PlayerPrefs.GetString(key), out st, key))
            {

                data = int.Parse(st);
                return true;
            }
            data = -1; 
            return false;
        }
        public static bool GetString(string key, out string data)
        {
            if (!PlayerPrefs.HasKey(key))
            {
                data = string.Empty;
                return true;
            }
            string st;
            if (Decrypt(PlayerPrefs.GetString(key), out st, key))
            {

                data = st;
                return true;
            }
            data = string.Empty;
            return false;
        }


        public static void Init()
        {
            if (initiated)
                return;

            initiated = true;
            SetKey("YOUR_ENCRYPTION_KEY");

        }
        public static void Save()
        {
            PlayerPrefs.Save();
        }
        public static void SetFloat(string key, float data)
        {

            PlayerPrefs.SetString(key, Encrypt(data.ToString(), key));
        }

        public static void SetInt(string key, int data)
        {

            PlayerPrefs.SetString(key, Encrypt(data.ToString(), key));
        }

        private static void SetKey(string _key)
        {
            Key = _key;
        }

        public static void SetString(string key, string data)
        {
            PlayerPrefs.SetString(key, Encrypt(data, key));
        }
    }
}
