/*
 * Settings kept in the registry through Pocket_Seller.RegistryKey. Mono
 * reads HOME once at start-up, so the settings go to the registry of the HOME the runner was
 * started with; the test puts back the values it changed.
 */
using Xunit;

namespace Pocket_Seller.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SettingsSurviveSaveThenLoad()
        {
            COptions.Load();
            string usrKod = COptions.UsrKod;
            int nrKasy = COptions.NrKasy;
            int netto = COptions.PrintcheckBoxNetto, brutto = COptions.PrintcheckBoxBrutto, vat = COptions.PrintcheckBoxVat;
            try
            {
                COptions.UsrKod = "PH-TEST";
                COptions.NrKasy = 7;
                // Save writes these three as "Printcheckbox…", Load reads "PrintcheckBox…"
                COptions.PrintcheckBoxNetto = 1;
                COptions.PrintcheckBoxBrutto = 2;
                COptions.PrintcheckBoxVat = 3;
                COptions.Save();

                COptions.UsrKod = "";
                COptions.NrKasy = 0;
                COptions.PrintcheckBoxNetto = COptions.PrintcheckBoxBrutto = COptions.PrintcheckBoxVat = 0;
                COptions.Load();

                Assert.Equal("PH-TEST", COptions.UsrKod);
                Assert.Equal(7, COptions.NrKasy);
                Assert.Equal(1, COptions.PrintcheckBoxNetto);
                Assert.Equal(2, COptions.PrintcheckBoxBrutto);
                Assert.Equal(3, COptions.PrintcheckBoxVat);
            }
            finally
            {
                COptions.UsrKod = usrKod;
                COptions.NrKasy = nrKasy;
                COptions.PrintcheckBoxNetto = netto;
                COptions.PrintcheckBoxBrutto = brutto;
                COptions.PrintcheckBoxVat = vat;
                COptions.Save();
            }
        }
    }
}
