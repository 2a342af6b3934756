/*
 * Loads the definition XML files copied beside the test binary and checks that every file passes
 * its stored CRC32 and turns into a model. Spot checks cover a few models' function flags. A
 * unit's basic record is matched to exactly one definition by form, pitch and beam count. Files in
 * a temporary copy are altered to show that a changed byte or a missing CRC32 attribute makes the
 * loader skip that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.SensorDefinition;
using Xunit;
using Definitions = SDManager3.SensorDefinition.SensorDefinition;

namespace SDManager3.Tests
{
    /// <summary>
    /// The shipped sensor definition files (src/SensorModelXML, copied beside the tests) as the start loads them.
    /// </summary>
    public class SensorDefinitionTests
    {
        private static readonly string ShippedFolder = Path.Combine(AppContext.BaseDirectory, "SensorModelXML");

        [Fact]
        public void ShippedDefinitionsAllLoadWithTheirChecksum()
        {
            // Subfolders are searched too, so the equal count below means a file at any depth
            // loads to exactly one model.
            string[] files = Directory.GetFiles(ShippedFolder, "*.xml", SearchOption.AllDirectories);
            List<SensorDefinitionModel> definitions = Definitions.GetSensorDefinitions(ShippedFolder);

            Assert.NotEmpty(files);
            Assert.Equal(files.Length, definitions.Count);
            foreach (string file in files)
            {
                uint inFile = 0;
                // CheckCRC returns the checksum computed over the file and writes the file's
                // stored value through the ref argument, so equality means the stored CRC32
                // matches.
                uint computed = Definitions.CheckCRC(file, ref inFile);
                Assert.Equal(computed, inFile);
                Assert.Contains(definitions, d => d.CRC32 == computed);
            }

            // The new-file dialog starts on this model with 15 beams.
            SensorDefinitionModel first = Assert.Single(definitions, d => d.Sensor.SensorGroupName == "F3SG-4SRA-F14");
            Assert.Equal("Robust", first.SensorKind);
            Assert.Contains(first.Sensor.Form, f => f.Axis == "15" && f.PH == "160");

            SensorDefinitionModel basic = Assert.Single(definitions, d => d.Sensor.SensorForm == "53");
            Assert.Equal("Basic", basic.FunctionList.SensorType);
            Assert.False(basic.FunctionList.VibrationDetection.IsEnable);
            Assert.False(basic.FunctionList.ABI.IsEnable);
            Assert.True(basic.FunctionList.LightMonitor.IsEnable);

            SensorDefinitionModel body = Assert.Single(definitions, d => d.Sensor.SensorForm == "70");
            Assert.Equal("Body", body.SensorKind);
            Assert.False(body.FunctionList.RangeSelection.IsEnable);
        }

        [Fact]
        public void StandInUnitFindsItsDefinition()
        {
            // The sensor basic record (4150) that the device stand-in reports: form 01, 20 beams, pitch code 19, parameter version 1.
            CSensorBasic unit = new CSensorBasic(0);
            unit.RefreshData("010014190000000105010000");

            List<SensorDefinitionModel> definitions = Definitions.GetSensorDefinitions(ShippedFolder);

            // Form and pitch are compared as the unit's hex strings, while the beam count is
            // compared as a decimal string, so 20 beams must match Axis "20". Assert.Single also
            // fails if two definitions match.
            SensorDefinitionModel match = Assert.Single(definitions, d => d.Sensor.SensorForm == unit.GetSensorForm()
                && d.Sensor.Form.Any(f => f.Mos == unit.GetPitchHex() && f.Axis == unit.GetBeamsNum().ToString()));
            Assert.Equal(unit.GetSensorForm(), match.FunctionList.SensorForm);
            Assert.True(int.Parse(match.FunctionList.ParameterVersion) >= 1);
        }

        [Fact]
        public void FileWithOneChangedByteIsLeftOut()
        {
            // The "N" GUID format gives 32 hex digits with no hyphens, which keeps the temporary
            // folder name unique between runs.
            string folder = Path.Combine(Path.GetTempPath(), "SensorModelXML-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Only the top-level files are copied, so Directory.GetFiles(folder) below counts
                // exactly the copies.
                foreach (string file in Directory.GetFiles(ShippedFolder, "*.xml"))
                {
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                }
                string changed = Path.Combine(folder, "F3SG-4SRA-F14.xml");
                byte[] bytes = File.ReadAllBytes(changed);
                // This is the offset of the first value character after FormName=" in the raw
                // bytes.
                int at = IndexOf(bytes, "FormName=\"") + "FormName=\"".Length;
                bytes[at] = (byte)'G';   // still a well-formed file: only the checksum fails
                File.WriteAllBytes(changed, bytes);

                List<SensorDefinitionModel> list = new List<SensorDefinitionModel>();
                Assert.Equal(EErrorCode.XML_CRC_ERROR, Definitions.LoadXmlFile(changed, ref list));
                Assert.Empty(list);

                List<SensorDefinitionModel> definitions = Definitions.GetSensorDefinitions(folder);
                // Only the altered file drops out. The file without a CRC is written later, so it
                // is not part of this count yet.
                Assert.Equal(Directory.GetFiles(folder).Length - 1, definitions.Count);
                Assert.DoesNotContain(definitions, d => d.Sensor.SensorGroupName == "F3SG-4SRA-F14");

                // A file without its CRC32 attribute is not taken as checked either.
                string withoutCrc = Path.Combine(folder, "F3SG-4SRA-F14-B.xml");
                string text = File.ReadAllText(Path.Combine(ShippedFolder, "F3SG-4SRA-F14.xml"));
                // The pattern also removes the space before the attribute, so the file stays
                // well-formed XML.
                File.WriteAllText(withoutCrc, System.Text.RegularExpressions.Regex.Replace(text, " CRC32=\"[0-9]*\"", ""));
                Assert.Equal(EErrorCode.XML_CRC_ERROR, Definitions.LoadXmlFile(withoutCrc, ref list));
                Assert.Empty(list);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Finds the first index where the bytes match the string, comparing each byte with a char,
        /// which only fits ASCII text. For example, the bytes "abFormName=\"" give 2 for
        /// FormName=\". The bound i + ascii.Length &lt;= bytes.Length stops reads past the end. It
        /// throws when there is no match.
        /// </summary>
        private static int IndexOf(byte[] bytes, string ascii)
        {
            for (int i = 0; i + ascii.Length <= bytes.Length; i++)
            {
                int j = 0;
                while (j < ascii.Length && bytes[i + j] == ascii[j]) j++;
                if (j == ascii.Length) return i;
            }
            throw new InvalidOperationException(ascii + " not found");
        }
    }
}
