/*
 * One company as the domain service returns it: address, optional parent id, the children's ids
 * and their count, keyed by CompanyID.
 */
namespace RadGridViewCrash.Web.Models
{
	using System.ComponentModel.DataAnnotations;

	public class CompanySearchResult
	{
		public string Address { get; set; }

		public int ChildCompanies { get; set; }

		public int[] ChildCompanyIDs { get; set; }

		public string City { get; set; }

		[Key]
		public int CompanyID { get; set; }

		public string CompanyName { get; set; }

		public string Country { get; set; }

		public int? ParentCompanyID { get; set; }

		public string ZipCode { get; set; }
	}
}
