/*
 * Pairs a username with a token string, fixed at construction and exposed only through read-only
 * properties.
 */
using System;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using System.Windows.Controls;

namespace MsGraphAuthenticator
{
    public class LoggedUser
    {
        private string username;
        private string token;

        /// <summary>
        /// Stores both arguments as given, so null or empty values reach the properties unchanged.
        /// </summary>
        public LoggedUser(String username, String token) {
            this.username = username;
            this.token = token;
        }

        public String Token {
            get { return token; }
        }

        public String Username {
            get { return username; }
        }
    }
}
