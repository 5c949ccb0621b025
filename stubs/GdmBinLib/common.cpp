// Stand-in for the native GDM engine (see gdm.h): paths, grids, tables, parameter files and the
// I-spline model shared by every export.
#include "gdm.h"

#include <algorithm>
#include <cctype>
#include <cmath>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <sstream>

namespace gdm {

std::string Path(const char *p) {
    std::string s = p ? p : "";
    std::replace(s.begin(), s.end(), '\\', '/');
    return s;
}

std::string BaseName(const std::string &path) {
    std::string s = path.substr(path.find_last_of('/') + 1);
    size_t dot = s.find_last_of('.');
    return dot == std::string::npos ? s : s.substr(0, dot);
}

std::string Trim(const std::string &s) {
    size_t a = s.find_first_not_of(" \t\r\n"), b = s.find_last_not_of(" \t\r\n");
    return a == std::string::npos ? "" : s.substr(a, b - a + 1);
}

std::vector<std::string> Split(const std::string &line, char sep) {
    std::vector<std::string> out;
    std::stringstream ss(line);
    std::string f;
    while (std::getline(ss, f, sep)) out.push_back(Trim(f));
    if (!line.empty() && line.back() == sep) out.push_back("");
    return out;
}

bool ToDouble(const std::string &s, double &v) {
    std::string t = Trim(s);
    if (t.empty()) return false;
    char *end = nullptr;
    v = std::strtod(t.c_str(), &end);
    return end && *end == '\0';
}

std::string Num(double v) {
    char buf[64];
    std::snprintf(buf, sizeof buf, "%.10g", v);
    return buf;
}

static std::string Lower(std::string s) {
    for (char &c : s) c = (char)std::tolower((unsigned char)c);
    return s;
}

std::string GridBase(const std::string &path) {
    std::string l = Lower(path);
    if (l.size() > 4 && (l.compare(l.size() - 4, 4, ".flt") == 0 || l.compare(l.size() - 4, 4, ".hdr") == 0))
        return path.substr(0, path.size() - 4);
    return path;
}

bool Grid::Read(const std::string &path) {
    std::string base = GridBase(path);
    std::ifstream hdr(base + ".hdr");
    if (!hdr) return false;
    std::string key, val;
    bool lsb = true;
    while (hdr >> key >> val) {
        key = Lower(key);
        if (key == "ncols") ncols = std::atoi(val.c_str());
        else if (key == "nrows") nrows = std::atoi(val.c_str());
        else if (key == "xllcorner" || key == "xllcenter") xll = std::atof(val.c_str());
        else if (key == "yllcorner" || key == "yllcenter") yll = std::atof(val.c_str());
        else if (key == "cellsize") cs = std::atof(val.c_str());
        else if (key == "nodata_value") nodata = std::atof(val.c_str());
        else if (key == "byteorder") lsb = Lower(val) != "msbfirst";
    }
    if (ncols <= 0 || nrows <= 0 || cs <= 0 || !lsb) return false;
    std::ifstream flt(base + ".flt", std::ios::binary);
    if (!flt) return false;
    v.assign((size_t)ncols * nrows, 0.0f);
    flt.read(reinterpret_cast<char *>(v.data()), (std::streamsize)(v.size() * sizeof(float)));
    return (size_t)flt.gcount() == v.size() * sizeof(float);
}

bool Grid::Write(const std::string &path) const {
    std::string base = GridBase(path);
    std::ofstream hdr(base + ".hdr");
    if (!hdr) return false;
    hdr << "ncols " << ncols << "\nnrows " << nrows << "\nxllcorner " << Num(xll) << "\nyllcorner " << Num(yll)
        << "\ncellsize " << Num(cs) << "\nNODATA_value " << Num(nodata) << "\nbyteorder LSBFIRST\n";
    std::ofstream flt(base + ".flt", std::ios::binary);
    flt.write(reinterpret_cast<const char *>(v.data()), (std::streamsize)(v.size() * sizeof(float)));
    return (bool)flt;
}

bool Grid::SameShape(const Grid &g) const {
    return ncols == g.ncols && nrows == g.nrows && std::fabs(xll - g.xll) < 1e-6 * cs &&
           std::fabs(yll - g.yll) < 1e-6 * cs && std::fabs(cs - g.cs) < 1e-9 * cs;
}

bool Grid::Cell(double x, double y, int &r, int &c) const {
    double fc = std::floor((x - xll) / cs), fr = std::floor((yll + nrows * cs - y) / cs);
    if (fc < 0 || fr < 0 || fc >= ncols || fr >= nrows) return false;
    r = (int)fr;
    c = (int)fc;
    return true;
}

bool Grid::Sample(double x, double y, double &val) const {
    int r, c;
    if (!Cell(x, y, r, c) || !IsData(r, c)) return false;
    // The float's own digits: 12.4, not 12.39999962.
    char buf[32];
    std::snprintf(buf, sizeof buf, "%.7g", At(r, c));
    val = std::atof(buf);
    return true;
}

bool Table::Read(const std::string &path) {
    std::ifstream in(path);
    if (!in) return false;
    std::string line;
    if (!std::getline(in, line)) return false;
    header = Split(line);
    rows.clear();
    while (std::getline(in, line)) {
        if (Trim(line).empty()) continue;
        rows.push_back(Split(line));
    }
    return true;
}

int Table::Col(const std::string &name) const {
    for (size_t i = 0; i < header.size(); i++)
        if (header[i] == name) return (int)i;
    return -1;
}

static bool IsSection(const std::string &line, std::string &name) {
    std::string t = Trim(line);
    if (t.size() < 2 || t.front() != '[' || t.back() != ']') return false;
    name = Lower(Trim(t.substr(1, t.size() - 2)));
    return true;
}

bool Ini::Load(const std::string &p) {
    path = p;
    lines.clear();
    std::ifstream in(p);
    if (!in) return false;
    std::string line;
    while (std::getline(in, line)) {
        if (!line.empty() && line.back() == '\r') line.pop_back();
        lines.push_back(line);
    }
    return true;
}

bool Ini::Save() const {
    std::ofstream out(path);
    for (const std::string &l : lines) out << l << "\r\n";
    return (bool)out;
}

// Line index of the key in the section, -1 if missing; sectionEnd gets the insertion point.
static int FindKey(const std::vector<std::string> &lines, const std::string &sec, const std::string &key, int *sectionEnd) {
    std::string s = Lower(sec), k = Lower(key), name;
    bool in = false;
    if (sectionEnd) *sectionEnd = -1;
    for (size_t i = 0; i < lines.size(); i++) {
        if (IsSection(lines[i], name)) {
            in = (name == s);
            if (in && sectionEnd) *sectionEnd = (int)i + 1;
            continue;
        }
        if (!in) continue;
        if (!Trim(lines[i]).empty() && sectionEnd) *sectionEnd = (int)i + 1;
        size_t eq = lines[i].find('=');
        if (eq != std::string::npos && eq > 0 && Lower(Trim(lines[i].substr(0, eq))) == k) return (int)i;
    }
    return -1;
}

bool Ini::Has(const std::string &sec, const std::string &key) const {
    return FindKey(lines, sec, key, nullptr) >= 0;
}

std::string Ini::Get(const std::string &sec, const std::string &key, const std::string &def) const {
    int i = FindKey(lines, sec, key, nullptr);
    if (i < 0) return def;
    return Trim(lines[i].substr(lines[i].find('=') + 1));
}

int Ini::GetInt(const std::string &sec, const std::string &key, int def) const {
    int i = FindKey(lines, sec, key, nullptr);
    return i < 0 ? def : std::atoi(Get(sec, key).c_str());
}

double Ini::GetDouble(const std::string &sec, const std::string &key, double def) const {
    double v;
    return ToDouble(Get(sec, key), v) ? v : def;
}

void Ini::Set(const std::string &sec, const std::string &key, const std::string &value) {
    int end;
    int i = FindKey(lines, sec, key, &end);
    if (i >= 0) {
        lines[i] = Trim(lines[i].substr(0, lines[i].find('='))) + "=" + value;
    } else if (end >= 0) {
        lines.insert(lines.begin() + end, key + "=" + value);
    } else {
        lines.push_back("[" + sec + "]");
        lines.push_back(key + "=" + value);
    }
}

void Ini::RemoveSection(const std::string &sec) {
    std::string s = Lower(sec), name;
    std::vector<std::string> kept;
    bool in = false;
    for (const std::string &l : lines) {
        if (IsSection(l, name)) in = (name == s);
        if (!in) kept.push_back(l);
    }
    lines.swap(kept);
}

void Progress(FPtr f, const char *msg, long done, long total) {
    if (!f) return;
    static int lastPct = -1;
    static std::string lastMsg;
    int pct = std::min(total > 0 ? (int)(99.0 * done / total) : 0, 99);
    if (pct == lastPct && lastMsg == msg) return;
    lastPct = pct;
    lastMsg = msg;
    f(msg, pct);
}

double ISpline(double x, const std::vector<double> &knots, int k) {
    int n = (int)knots.size();
    double q1 = knots[k > 0 ? k - 1 : 0], q2 = knots[k], q3 = knots[k < n - 1 ? k + 1 : n - 1];
    if (x <= q1) return 0.0;
    if (x >= q3) return 1.0;
    if (x < q2) return (x - q1) * (x - q1) / ((q2 - q1) * (q3 - q1));
    return 1.0 - (q3 - x) * (q3 - x) / ((q3 - q2) * (q3 - q1));
}

double Predictor::Transform(double x) const {
    double f = 0;
    for (size_t k = 0; k < knots.size(); k++) f += coefs[k] * ISpline(x, knots, (int)k);
    return f;
}

double Predictor::CoefSum() const {
    double s = 0;
    for (double c : coefs) s += c;
    return s;
}

std::vector<Predictor> ReadModel(const Ini &ini, bool bSkipDropped) {
    std::vector<Predictor> preds;
    auto knotsOf = [&](Predictor &p, int n, const std::string &splKey, const std::string &coefKey) {
        for (int k = 1; k <= n; k++) {
            p.knots.push_back(ini.GetDouble("PREDICTORS", splKey + std::to_string(k)));
            p.coefs.push_back(ini.GetDouble("PREDICTORS", coefKey + std::to_string(k)));
        }
    };
    if (ini.GetInt("GDMODEL", "UseEuclidean") == 1 && !(bSkipDropped && ini.GetInt("PREDICTORS", "DroppedEuclPred") == 1)) {
        Predictor p;
        p.name = "Geographic";
        p.quantType = ini.GetInt("PREDICTORS", "EuclQuantType");
        knotsOf(p, ini.GetInt("PREDICTORS", "EuclSpl"), "EuclSplVal", "EuclCoef");
        preds.push_back(p);
    }
    int n = ini.GetInt("PREDICTORS", "NumPredictors");
    for (int i = 1; i <= n; i++) {
        std::string s = std::to_string(i);
        if (ini.GetInt("PREDICTORS", "UseEnv" + s) != 1) continue;
        if (bSkipDropped && ini.GetInt("PREDICTORS", "DroppedPred" + s) == 1) continue;
        Predictor p;
        p.index = i;
        p.name = ini.Get("PREDICTORS", "EnvTab" + s);
        p.quantType = ini.GetInt("PREDICTORS", "QuantType" + s);
        knotsOf(p, ini.GetInt("PREDICTORS", "PredSpl" + s), "PredSplVal" + s + ".", "PredCoef" + s + ".");
        preds.push_back(p);
    }
    return preds;
}

bool FindColumns(std::vector<Predictor> &preds, const Table &t) {
    for (Predictor &p : preds) {
        if (p.index == 0) continue;
        p.col1 = t.Col(p.name);
        p.col2 = p.name.size() > 3 ? t.Col("S2_" + p.name.substr(3)) : -1;
        if (p.col1 < 0 || p.col2 < 0) return false;
    }
    return true;
}

void PairColumns(const std::vector<Predictor> &preds, const std::vector<double> &row, std::vector<double> &x) {
    x.clear();
    for (const Predictor &p : preds) {
        if (p.index == 0) {
            double d = std::hypot(row[4] - row[2], row[5] - row[3]);
            for (size_t k = 0; k < p.knots.size(); k++) x.push_back(ISpline(d, p.knots, (int)k));
        } else {
            for (size_t k = 0; k < p.knots.size(); k++)
                x.push_back(std::fabs(ISpline(row[p.col1], p.knots, (int)k) - ISpline(row[p.col2], p.knots, (int)k)));
        }
    }
}

bool ReadNumeric(const Table &t, std::vector<std::vector<double>> &data) {
    data.clear();
    for (const auto &r : t.rows) {
        std::vector<double> v(r.size());
        for (size_t i = 0; i < r.size(); i++)
            if (!ToDouble(r[i], v[i])) return false;
        if (v.size() < 6) return false;
        data.push_back(v);
    }
    return !data.empty();
}

}  // namespace gdm
