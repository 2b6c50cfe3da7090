/*
 * Holds a login name and password and converts them to and from a tab-separated string and its
 * Base64 form. IsOk gates the getter, so an incomplete login is written as an empty string.
 */
using LanraVia.Db;
using System;

namespace LanraVia.User
{
    public class Authentification
    {
        public bool IsOk { get { return HelperX.IsProperEmail(Username) && !string.IsNullOrEmpty(Password); }}
        public string UserPasswordTabbed { 
            get
            {
                if (!IsOk)
                    return string.Empty;
                return Username + "\t" + Password;
            } 
            // Ignores empty input and any string that does not split into exactly two parts,
            // keeping the current values; a password that contains a tab therefore cannot be
            // restored.
            set { if (!string.IsNullOrEmpty(value))
                {
                    string[] usp = value.Split('\t');
                    if (usp.Length == 2)
                    {
                        Username = usp[0];
                        Password = usp[1];
                    }
                }
            }
        }

        public string UserPassword64 {
            get { return this.UserPasswordTabbed.Base64Encode(); }
            set { this.UserPasswordTabbed = value.Base64Decode(); }
        }

        public string Username { get; set; } = string.Empty;
        public string Password  { get; set; } = string.Empty;

        public bool IsAdmin
        {
            get { return false; }
        }
    }

}
