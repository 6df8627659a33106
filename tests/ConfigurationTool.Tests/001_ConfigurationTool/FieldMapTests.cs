/*
 * Loads a small field map from memory and asks DataManager for the optimizers of one inverter,
 * found by part of its barcode.
 */
using System.IO;
using System.Text;
using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Data.FieldMapData;
using Xunit;

namespace ConfigurationTool.Tests.ToolTests
{
    public class FieldMapTests
    {
        /// <summary>
        /// In this map, group type 0 holds inverters and type 1 holds optimizers. Each cell ties a
        /// barcode to an inverter name, so the optimizers named 2 belong to INV-7F1A-22.
        /// </summary>
        private const string MAP =
            "<map>" +
            "<group><type>0</type><cell><barcode>INV-7F1A-22</barcode><inverterName>2</inverterName></cell>" +
            "<cell><barcode>INV-0B0B-11</barcode><inverterName>3</inverterName></cell></group>" +
            "<group><type>1</type><cell><barcode>0001F3A2-9C</barcode><inverterName>2</inverterName></cell>" +
            "<cell><barcode>0001F3A3-9D</barcode><inverterName>3</inverterName></cell>" +
            "<cell><barcode>0001F3A4-9E</barcode><inverterName>2</inverterName></cell></group>" +
            "</map>";

        [Fact]
        public void OptimizersOfAnInverterAreFoundByItsBarcode()
        {
            FieldMap map = new FieldMap();
            map.LoadFieldMap(new MemoryStream(Encoding.UTF8.GetBytes(MAP)));

            // Lowercase "7f1a" still finds INV-7F1A-22. Its name 2 picks the first and third
            // optimizers, in map order.
            string[] optimizers = DataManager.Instance.GetListOfOptimizersFromFieldMapFile(map, "7f1a");

            Assert.Equal(new[] { "0001F3A2-9C", "0001F3A4-9E" }, optimizers);
            // A barcode part that matches no inverter gives null, not an empty array.
            Assert.Null(DataManager.Instance.GetListOfOptimizersFromFieldMapFile(map, "FFFF"));
        }
    }
}
