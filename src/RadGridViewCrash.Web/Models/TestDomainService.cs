namespace RadGridViewCrash.Web.Models
{
	using System;
	using System.IO;
	using System.Linq;
	using System.ServiceModel.DomainServices.Server;
	using System.Text.Json;

	public class TestDomainService : DomainService
	{
		// The companies of App_Data/Companies.json, read anew each time, with the ids and count of their children.
		public IQueryable<CompanySearchResult> GetEntity_CompanySearchResult()
		{
			var companies = JsonSerializer.Deserialize<CompanySearchResult[]>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "App_Data", "Companies.json")));
			foreach (var company in companies)
			{
				// A company's children are those whose ParentCompanyID equals its id; with none,
				// ChildCompanyIDs is empty and ChildCompanies 0.
				company.ChildCompanyIDs = companies.Where(child => child.ParentCompanyID == company.CompanyID).Select(child => child.CompanyID).ToArray();
				company.ChildCompanies = company.ChildCompanyIDs.Length;
			}
			return companies.AsQueryable();
		}
	}
}
