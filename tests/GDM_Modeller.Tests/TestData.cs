using System;
using System.IO;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// Writes the small grids and tables the engine jobs run on.
    /// </summary>
    static class TestData
    {
        public const float NODATA = -9999f;

        /// <summary>
        /// A grid of ncols x nrows cells of size 1 from (0, 0); value(row, col), row 0 at the top.
        /// Returns the path without extension, as the parameter files hold it.
        /// </summary>
        public static string Grid(string dir, string name, int ncols, int nrows, Func<int, int, float> value)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path + ".hdr", new[] { "ncols " + ncols, "nrows " + nrows, "xllcorner 0", "yllcorner 0", "cellsize 1", "NODATA_value -9999", "byteorder LSBFIRST" });
            using (BinaryWriter w = new BinaryWriter(File.Create(path + ".flt")))
            {
                for (int r = 0; r < nrows; r++)
                    for (int c = 0; c < ncols; c++)
                        w.Write(value(r, c));
            }
            return path;
        }

        public static string[] ReadRow(string path, int row)
        {
            return File.ReadAllLines(path)[row].Split(',');
        }

        public static double Cell(string path, int row, int col)
        {
            return double.Parse(ReadRow(path, row)[col], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
