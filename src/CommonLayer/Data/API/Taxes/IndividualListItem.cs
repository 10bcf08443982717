using jalneLin.Filing.CommonLayer.Data.Model.Taxes;

namespace jalneLin.Filing.CommonLayer.Data.API.Taxes
{
    /// <summary>
    /// One Puerto Rico return in the client list: the names are empty when the return has no
    /// client profile.
    /// </summary>
    public class IndividualListItem
    {
        public IndividualListItem(PRIndividualListItem item)
        {
            FirstName = item.ClientProfile?.FirstName ?? "";
            LastName = item.ClientProfile?.LastName ?? "";
            SSN = item.ClientProfile?.SSN ?? "";
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SSN { get; set; }
        public string ReturnId { get; set; }
        public string CreatedOn { get; set; }
    }
}
