using System;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Marketplace;
using WindowsPhone;
using Xunit;

namespace PocketTranslator.Tests
{
    /// <summary>
    /// A phone with the real App, its settings in a file of the test's own.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        readonly string settingsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        protected readonly Phone phone = new Phone();

        protected PhoneTest()
        {
            IsolatedStorageSettings.FilePath = settingsFile;
        }

        protected void Launch()
        {
            phone.Launch(new App(), "/View/MainPage.xaml");
        }

        protected string Screen
        {
            get { return phone.Screen(); }
        }

        /// <summary>
        /// An exception that reached the phone fails the test here, even one the app ended on.
        /// </summary>
        public virtual void Dispose()
        {
            phone.Quit();
            File.Delete(settingsFile);
            LicenseInformation.SetTrialForTest(true);
            Assert.DoesNotContain(phone.Log, line => line.StartsWith("unhandled exception"));
        }
    }
}
