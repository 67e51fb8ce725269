using System.IO;
using System.Reflection;
using CommonTools;
using Xunit;

namespace SA2633.Tests
{
    public class UpdateTests
    {
        static string Served()
        {
            string dir = Directory.GetCurrentDirectory();
            // Walks up from the working directory until it finds the folder that contains stubs.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return File.ReadAllText(Path.Combine(dir, "stubs", "update-server", "www", "appli_pc", "SA2633APP", "version.json"));
        }

        static LatestVersionSetup Parse(string json)
        {
            // Json2Object is private, static and generic, so it is found by reflection and closed
            // over LatestVersionSetup before it is invoked.
            return (LatestVersionSetup)typeof(Update).GetMethod("Json2Object", BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(typeof(LatestVersionSetup)).Invoke(null, new object[] { json });
        }

        [Fact]
        public void ServedVersionFileIsParsedAndComparedWithOwnVersion()
        {
            string own = typeof(FormMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            Assert.Equal("1.0.0.0", own);
            LatestVersionSetup served = Parse(Served());
            Assert.Equal("SA2633Setup.exe", served.SetupLists[0].SetupName);
            Assert.NotEqual(Tools.COMP_VER.OLD, Tools.CompareVersion(own, served.LatestVersion));      // "latest version"
            Assert.Equal(Tools.COMP_VER.OLD, Tools.CompareVersion(own, Parse(Served().Replace(served.LatestVersion, "1.0.0.1")).LatestVersion));
        }
    }
}
