/*
 * Runs once before any test in the assembly: it deploys the database project and then generates
 * data, so the data step has a deployed database to fill.
 */
using Microsoft.VisualStudio.TeamSystem.Data.UnitTesting;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace IxveRix.Defination
{
    [TestClass]
    public class DatabaseSetup
    {
        [AssemblyInitialize]
        public static void IntializeAssembly(TestContext ctx)
        {
            DatabaseTestClass.TestService.DeployDatabaseProject();
            DatabaseTestClass.TestService.GenerateData();
        }

    }
}
