/*
 * Stores a shipment reason as English and German text with a numeric ID. ReasonForShippment
 * returns whichever text matches the current thread culture.
 */
using System;
using System.Globalization;

namespace Garvedex.Environment.GarvedexObjects
{
    public class ReasonsForShipment
    {
        private string reasonForShippment_EN;

        public string ReasonForShippment_EN
        {
            get
            {
                return this.reasonForShippment_EN;
            }
            set
            {
                this.reasonForShippment_EN = value;
            }
        }
        private string reasonForShippment_DE;

        public string ReasonForShippment_DE
        {
            get
            {
                return this.reasonForShippment_DE;
            }
            set
            {
                this.reasonForShippment_DE = value;
            }
        }
        public int ReasonForShippmentID { get; set; }
        /// <summary>
        /// Gets the reason for shippment in the corresponding language.
        /// </summary>
        public string ReasonForShippment
        {
            get
            {
                // The culture name is lower-cased, so "en-GB" and "de-DE" both match the cases
                // below whatever their casing.
                string language = CultureInfo.CurrentCulture.ToString().ToLower();

                switch (language)
                {
                    case "en-gb":
                        return this.ReasonForShippment_EN;

                    case "de-de":
                        return this.ReasonForShippment_DE;

                    // Any other culture, such as "en-US" or "de-AT", gets the English text,
                    // because only the exact full names "en-gb" and "de-de" are matched.
                    default:
                        return this.ReasonForShippment_EN;
                }
            }
            
        }
    }
}
