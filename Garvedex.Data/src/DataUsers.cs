/*
 * Holds a user account: names, login name and password string, rights and role flags as nullable
 * ints, grouping settings for samples and aliquots, and collections of the sample materials and
 * aliquots linked to the user. Rights and flags are ints, not bools, and may be null, so
 * permission checks must handle null explicitly.
 */
namespace Garvedex.Data {
    using System;
    using System.Collections.Generic;
    
    public class DataUsers
    {
        /// <summary>
        /// Both collections start as empty HashSets, so a new user can have materials and aliquots
        /// added without null checks; either setter can still replace them with null.
        /// </summary>
        public DataUsers()
        {
            this.DataBioSampleMaterial = new HashSet<DataBioSampleMaterial>();
            this.DataBioAliquots = new HashSet<DataBioAliquots>();
        }
    
        public int UserID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public Nullable<int> SelectRight { get; set; }
        public Nullable<int> EditRight { get; set; }
        public Nullable<int> AddRight { get; set; }
        public Nullable<int> RemoveRight { get; set; }
        public Nullable<int> AdminRight { get; set; }
        public Nullable<int> UpdateRight { get; set; }
        public Nullable<int> IsGarvedexTeamMember { get; set; }
        public Nullable<int> IsStudyAdmin { get; set; }
        public Nullable<int> IsActive { get; set; }
        public Nullable<int> IsResponsible { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public Nullable<int> IsPractitioner { get; set; }
        public Nullable<int> IsAnimal { get; set; }
        public Nullable<int> IsCellline { get; set; }
        public Nullable<int> IsHiobs { get; set; }
        public string GroupingSamples { get; set; }
        public string GroupingAliquots { get; set; }
        public Nullable<int> IsMilk { get; set; }
        public Nullable<int> MilkIssue { get; set; }
        public Nullable<int> IsTopHiv { get; set; }
    
        /// <summary>
        /// Virtual collections allow Entity Framework to override them in a proxy when entities
        /// come from the context.
        /// </summary>
        public virtual ICollection<DataBioSampleMaterial> DataBioSampleMaterial { get; set; }
        public virtual ICollection<DataBioAliquots> DataBioAliquots { get; set; }
    }
}
