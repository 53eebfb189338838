/*
 * The company-row operations that CompanyRepository provides: read, rewrite and connection test.
 */
namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface ICompanyRepository
    {
        Models.Company.Company GetCompanyInformation();
        void UpdateCompanyRecord(Models.Company.Company company);
        bool TryConnection();
    }
}
