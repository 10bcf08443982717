/*
 * A list row for a Puerto Rico return; its ClientProfile may be null.
 */
namespace jalneLin.Filing.CommonLayer.Data.Model.Taxes
{
    public class PRIndividualListItem
    {
        public FederalIndividual.Demographics ClientProfile { get; set; }
    }
}
