// Stand-in for the native GDM engine GdmBinLib.dll, which can't be had here: a small C++ library,
// built to libGdmBinLib.so beside the exe, that does the real work on the files it is given.
// This header holds the shared plumbing: paths, ESRI binary export grids, CSV tables, the
// INI-style parameter files and the I-spline model.
#pragma once
#include <string>
#include <vector>

#define GDM_EXPORT extern "C" __attribute__((visibility("default")))

typedef int (*FPtr)(const char *, int);
typedef int (*UPtr)(double, double, double, int);

namespace gdm {

// A path as the program writes it: '\' becomes '/'.
std::string Path(const char *p);
// The file name without folder and extension.
std::string BaseName(const std::string &path);
std::string Trim(const std::string &s);
std::vector<std::string> Split(const std::string &line, char sep = ',');
bool ToDouble(const std::string &s, double &v);
std::string Num(double v);

// An ESRI binary export grid: name.hdr and name.flt, float32 little-endian, top row first.
struct Grid {
    int ncols = 0, nrows = 0;
    double xll = 0, yll = 0, cs = 1, nodata = -9999;
    std::vector<float> v;

    bool Read(const std::string &path);  // path with or without ".flt"
    bool Write(const std::string &path) const;
    bool SameShape(const Grid &g) const;
    bool Cell(double x, double y, int &r, int &c) const;
    bool IsData(int r, int c) const { return v[(size_t)r * ncols + c] != (float)nodata; }
    float At(int r, int c) const { return v[(size_t)r * ncols + c]; }
    double CX(int c) const { return xll + (c + 0.5) * cs; }
    double CY(int r) const { return yll + (nrows - r - 0.5) * cs; }
    // The value under (x, y), false off the grid or on no-data.
    bool Sample(double x, double y, double &val) const;
};
// Strips a trailing ".flt" or ".hdr".
std::string GridBase(const std::string &path);

// A comma-separated table: a header and rows of fields.
struct Table {
    std::vector<std::string> header;
    std::vector<std::vector<std::string>> rows;
    bool Read(const std::string &path);
    int Col(const std::string &name) const;
};

// An INI-style parameter file: sections and keys match without regard to case.
struct Ini {
    std::string path;
    std::vector<std::string> lines;
    bool Load(const std::string &p);
    bool Save() const;
    bool Has(const std::string &sec, const std::string &key) const;
    std::string Get(const std::string &sec, const std::string &key, const std::string &def = "") const;
    int GetInt(const std::string &sec, const std::string &key, int def = 0) const;
    double GetDouble(const std::string &sec, const std::string &key, double def = 0) const;
    void Set(const std::string &sec, const std::string &key, const std::string &value);
    void SetNum(const std::string &sec, const std::string &key, double value) { Set(sec, key, Num(value)); }
    void RemoveSection(const std::string &sec);
};

// Reports progress while honouring the program's rule that values of 100 or more are ignored.
void Progress(FPtr f, const char *msg, long done, long total);

// Quadratic I-spline basis k of a knot vector (ends repeated), as the plot window draws it.
double ISpline(double x, const std::vector<double> &knots, int k);

// One predictor of a parameter file: its knots, coefficients and, for the fit, table columns.
struct Predictor {
    int index = 0;  // 0 geographic distance, 1..N the EnvTab keys
    std::string name;  // EnvTab value, e.g. S1_rain
    int quantType = 0;
    std::vector<double> knots, coefs;
    int col1 = -1, col2 = -1;  // site 1 and site 2 columns in the table
    double Transform(double x) const;  // sum of coef_k * I_k(x)
    double CoefSum() const;
};

// The in-use predictors of a parameter file (geographic distance first when used).
// bSkipDropped leaves out those with DroppedPred (DroppedEuclPred) = 1.
std::vector<Predictor> ReadModel(const Ini &ini, bool bSkipDropped);
// Finds each predictor's two columns in a composite table; false if any is missing.
bool FindColumns(std::vector<Predictor> &preds, const Table &t);
// The model's columns for one site pair.
void PairColumns(const std::vector<Predictor> &preds, const std::vector<double> &row, std::vector<double> &x);
// Reads a composite table's numeric rows.
bool ReadNumeric(const Table &t, std::vector<std::vector<double>> &data);

}  // namespace gdm
