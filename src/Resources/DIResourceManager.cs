/*
 * Wraps ResourceManager so each string lookup passes through a substitution step. GetString
 * fetches the localized text, then Customisation replaces the %PRODUCT NAME%, %COMPANY NAME% and
 * %DMS NAME% placeholders according to the product name in the global configuration.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace DICommon.Resources
{
    /// <summary>
    /// Classe de gestion des messages provenant d'un fichier resx pour gérér la modification des noms du produit et de la société dans les messages
    /// </summary>
    public class DIResourceManager : ResourceManager
    {
        public DIResourceManager(string baseName, Assembly assembly) : base(baseName, assembly) { }

        public override string GetString(string name, CultureInfo resourceCulture)
        {
            string message = base.GetString(name, resourceCulture);
            // The product name is read from DIConfig.DIConfigInstance on every lookup, so that
            // static instance must exist before any resource string is requested.
            return Customisation(message, DIConfig.DIConfigInstance.ProductName);
        }

        private string Customisation(string message, string productName)
        {
            try
            {
                // A missing or empty resource comes back as an empty string, never null.
                if (string.IsNullOrEmpty(message))
                {
                    return string.Empty;
                }
                if (message.Contains("%PRODUCT NAME%") || message.Contains("%COMPANY NAME%") || message.Contains("%DMS NAME%"))
                {
                    // Only the two known product-name constants trigger replacement; for any other
                    // product the placeholders stay in the text. %PRODUCT NAME% takes the product
                    // name itself, and the other two placeholders take fixed text.
                    switch (productName)
                    {
                        case DIConst.ProductNameOpenBee:
                            message = message.Replace("%PRODUCT NAME%", productName);
                            message = message.Replace("%DMS NAME%", "Nimbus™ Portal");
                            message = message.Replace("%COMPANY NAME%", "Nimbus™");
                            break;
                        case DIConst.ProductNameKM:
                            message = message.Replace("%PRODUCT NAME%", productName);
                            message = message.Replace("%DMS NAME%", "TORNENO Doc");
                            message = message.Replace("%COMPANY NAME%", "Syvoza Jalnevo");
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the message is returned as processed so far.
                OpenBeeApi.Common.LogFileManager.Error("", typeof(DIResourceManager), ex);
            }
            return message;
        }

    }
}
