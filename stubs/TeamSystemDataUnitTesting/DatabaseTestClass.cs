// Stand-in for Microsoft.VisualStudio.TeamSystem.Data.UnitTesting (Visual Studio's database unit
// testing, which deploys a database project and fills it with generated data). No registry serves
// it and no database project ships here, so this plain stand-in only has the members the callers
// use, and they deploy and generate nothing.
namespace Microsoft.VisualStudio.TeamSystem.Data.UnitTesting
{
    public class DatabaseTestClass
    {
        private static readonly DatabaseTestService testService = new DatabaseTestService();

        public static DatabaseTestService TestService
        {
            get { return testService; }
        }
    }

    public class DatabaseTestService
    {
        // There is no database project to deploy.
        public void DeployDatabaseProject()
        {
        }

        // There is no data generation plan to run.
        public void GenerateData()
        {
        }
    }
}
