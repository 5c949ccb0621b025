/*
 * Tests ProfileString against INI-style files in scratch folders. Reads ignore case, trim values
 * and take the leading integer before trailing text. They fall back to a NOVALUE marker, or to 0,
 * for missing keys, sections or a null path. Writes replace keys in place and append new sections.
 * They also create a file that does not exist.
 */
using System.IO;
using Xunit;

namespace GDM_Modeller.Tests
{
    public class ProfileStringTests
    {
        [Fact]
        public void ReadsWithoutCaseAndLeadingIntegerAndMissingKeys()
        {
            // The key appears in two sections, so each lookup must stay inside its section;
            // trailing spaces and a comment follow the values.
            string path = Priv.Write(Priv.TempDir(), "p.txt", "[PREDICTORS]", "NumPredictors = 4 ", "PredType1=2  ## Categorical_Predictor", "[GDMODEL]", "NumPredictors=9");
            Assert.Equal("4", ProfileString.GetProfileString("predictors", "numpredictors", path));
            Assert.Equal(2, ProfileString.GetProfileInt("PREDICTORS", "PredType1", path));
            Assert.Equal(9, ProfileString.GetProfileInt("GDMODEL", "NumPredictors", path));
            Assert.Contains("NOVALUE", ProfileString.GetProfileString("PREDICTORS", "EnvTab1", path));
            Assert.Equal(0, ProfileString.GetProfileInt("RESPONSE", "InputData", path));
            // A null path gives the same missing-value marker as an absent key.
            Assert.Contains("NOVALUE", ProfileString.GetProfileString("PREDICTORS", "NumPredictors", null));
        }

        [Fact]
        public void SetReplacesOrAddsKeyAndSectionAndCreatesFile()
        {
            string dir = Priv.TempDir();
            string path = Priv.Write(dir, "p.txt", "[PREDICTORS]", "UseEnv1=1", "", "[GDMODEL]", "Intercept=0.5");
            ProfileString.SetProfileInt("predictors", "USEENV1", 0, path);
            ProfileString.SetProfileInt("PREDICTORS", "UseEnv2", 1, path);
            ProfileString.SetProfileInt("Elimination_Runs", "NumRuns", 3, path);
            // UseEnv2 lands before the blank line, straight after the section's last key. The new
            // section is appended with no blank line before it.
            Assert.Equal(new[] { "[PREDICTORS]", "UseEnv1=0", "UseEnv2=1", "", "[GDMODEL]", "Intercept=0.5", "[Elimination_Runs]", "NumRuns=3" }, File.ReadAllLines(path));
            string created = Path.Combine(dir, "new.txt");
            // The file does not exist yet.
            ProfileString.SetProfileInt("GDMODEL", "UseEuclidean", 1, created);
            Assert.Equal(1, ProfileString.GetProfileInt("GDMODEL", "UseEuclidean", created));
        }
    }
}
