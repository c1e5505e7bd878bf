/*
 * Holds one shipping address with contact, institute and street fields, two integer IDs and a WPF
 * Visibility value for showing or hiding the address.
 */
using Garvedex.Data;
using System;
using System.Windows;

namespace Garvedex.Environment.GarvedexObjects
{
    public class ShippingAddresse
    {
        /// <summary>
        /// This is a plain field, and the class raises no change notification, so a WPF binding
        /// will not see later changes to it.
        /// </summary>
        private Visibility shippingAddressVisibility;

        public Visibility ShippingAddressVisibility
        {
            get
            {
                return this.shippingAddressVisibility;
            }
            set
            {
                this.shippingAddressVisibility = value;
            }
        }

        public int StudyDeclarationID { get; set; }
        public int ShippingAddressID { get; set; }

        public string ContactPerson { get; set; }
        public string InstituteName { get; set; }

        public string Street { get; set; }
        public string HouseNo { get; set; }
        public string AdditionalDescription { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
       
    }
}
