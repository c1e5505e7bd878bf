/*
 * Holds optional patient search criteria; PageNavigator turns each non-empty value into one SQL
 * filter condition.
 */
using System;

namespace Garvedex.Models.ImportHiobsPatients
{
    public  class SearchByFields
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public string ExternalId { get; set; }
        public string HospitalName { get; set; }
    }
}
