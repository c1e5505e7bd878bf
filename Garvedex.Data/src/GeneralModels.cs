/*
 * Three plain property classes with no logic: one pairs an integer ID with an address string, one
 * links a patient ID and an operator ID with an optional date, and one maps a setting name to an
 * optional integer value.
 */
using System;

namespace Garvedex.Data
{
    public class SystemEmailAddresses
    {
        public int EmaiID { get; set; }
        public string EmailAdresses { get; set; }
    }

    public class SystemPatientsInUse
    {
        public int PatientsInUseID { get; set; }
        public string PatientID { get; set; }
        public string OperatorID { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
    }

    public class SystemSettings
    {
        public int SettingID { get; set; }
        public string Setting { get; set; }
        public Nullable<int> Value { get; set; }
    }
}
