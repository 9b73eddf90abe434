/*
 * Plain holder of proxy settings (type code, address, port, authentication flag, login and
 * password) with no validation.
 */
using System;
namespace DICommon
{
    public class ProxyConfig
    {
        public int Type { get; set; }
       
        public string Address { get; set; }
        
        public int Port { get; set; } 
        
        public bool Authentification { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }
    }
}
