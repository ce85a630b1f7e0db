/*
 * A billing or shipping address as the order dialog edits it and the INI file keeps it.
 */
using System;

namespace PictureItPostageDesigner
{
    public class Address
    {
        public Address()
        {
            FirstName = String.Empty;
            LastName = String.Empty;
            Company = String.Empty;
            AddressLine1 = String.Empty;
            AddressLine2 = String.Empty;
            City = String.Empty;
            State = String.Empty;
            ZipCode = String.Empty;
            Phone = String.Empty;
            Extension = String.Empty;
            Email = String.Empty;
        }

        public string FirstName;
        public string LastName;
        public string Company;
        public string AddressLine1;
        public string AddressLine2;
        public string City;
        public string State;
        public string ZipCode;
        public string Phone;
        public string Extension;
        public string Email;

        /// <summary>
        /// The last line of a postal address, "City ST 12345", as the address verification
        /// service reads it.
        /// </summary>
        public string CityStateZipLine
        {
            get { return String.Format("{0} {1} {2}", City, State, ZipCode).Trim(); }
        }
    }
}
