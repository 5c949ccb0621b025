// Stand-in for the native GDM engine (see gdm.h): transformed grids and what is made from them,
// classifications, training tables, density grids and kernel regression probability grids. A
// cell's transformed vector is the value of every transform grid there; distances between
// vectors are Manhattan distances, the model's ecological distance.
#include "gdm.h"

#include <algorithm>
#include <cmath>
#include <fstream>
#include <map>

using namespace gdm;

namespace {

// The transform grids a parameter file's TRANSPREDS section names, in the order X, Y, predictors.
struct Transforms {
    std::vector<Grid> grids;
    std::vector<std::string> names, paths;

    bool Load(const Ini &ini) {
        std::vector<std::string> keys = {"EuclXTran", "EuclYTran"};
        int n = ini.GetInt("PREDICTORS", "NumPredictors");
        for (int i = 1; i <= n; i++) keys.push_back("PredTran" + std::to_string(i));
        for (const std::string &k : keys) {
            std::string p = ini.Get("TRANSPREDS", k, "NOVALUE");
            Grid g;
            if (p.find("NOVALUE") != std::string::npos || !g.Read(Path(p.c_str()))) continue;
            grids.push_back(g);
            paths.push_back(Path(p.c_str()));
            names.push_back(BaseName(GridBase(Path(p.c_str())) + ".flt"));
        }
        return !grids.empty();
    }

    // The transformed vector at (x, y); false where any grid has no data.
    bool At(double x, double y, std::vector<double> &v) const {
        v.resize(grids.size());
        for (size_t i = 0; i < grids.size(); i++)
            if (!grids[i].Sample(x, y, v[i])) return false;
        return true;
    }
};

double Manhattan(const std::vector<double> &a, const std::vector<double> &b, size_t n) {
    double d = 0;
    for (size_t i = 0; i < n; i++) d += std::fabs(a[i] - b[i]);
    return d;
}

// The cells of a domain grid with data there and in every transform grid.
struct Cells {
    Grid domain;
    std::vector<int> index;  // row * ncols + col
    std::vector<std::vector<double>> vectors;

    bool Load(const std::string &domainPath, const Transforms &t, FPtr f) {
        if (!domain.Read(domainPath)) return false;
        std::vector<double> v;
        for (int r = 0; r < domain.nrows; r++) {
            Progress(f, "Reading transformed grids...", r, domain.nrows);
            for (int c = 0; c < domain.ncols; c++)
                if (domain.IsData(r, c) && t.At(domain.CX(c), domain.CY(r), v)) index.push_back(r * domain.ncols + c), vectors.push_back(v);
        }
        return !index.empty();
    }

    double X(size_t i) const { return domain.CX(index[i] % domain.ncols); }
    double Y(size_t i) const { return domain.CY(index[i] / domain.ncols); }

    // nSamples cells spread evenly over the valid cells (all when there are fewer).
    std::vector<size_t> Samples(int nSamples) const {
        std::vector<size_t> s;
        size_t n = std::min((size_t)std::max(nSamples, 0), index.size());
        for (size_t k = 0; k < n; k++) s.push_back(k * index.size() / n);
        return s;
    }

    // A grid shaped like the domain, value(i) in valid cell i, no-data elsewhere.
    template <class F>
    bool Write(const std::string &path, F value) const {
        Grid g = domain;
        g.nodata = -9999;
        std::fill(g.v.begin(), g.v.end(), (float)g.nodata);
        for (size_t i = 0; i < index.size(); i++) g.v[index[i]] = (float)value(i);
        return g.Write(path);
    }
};

std::string Workspace(const Ini &ini) {
    return Path(ini.Get("GDMODEL", "WorkspacePath").c_str());
}

bool LoadAll(const char *param, const char *domain, Ini &ini, Transforms &t, Cells &cells, FPtr f) {
    return ini.Load(Path(param)) && t.Load(ini) && cells.Load(Path(domain), t, f);
}

// Rows of Class,X,Y,v1..vn tables.
struct Training {
    std::vector<int> cls;
    std::vector<double> x, y;
    std::vector<std::vector<double>> v;

    bool Read(const std::string &path) {
        Table t;
        if (!t.Read(path) || t.header.size() < 3) return false;
        for (const auto &r : t.rows) {
            std::vector<double> d(r.size());
            for (size_t i = 0; i < r.size(); i++)
                if (!ToDouble(r[i], d[i])) return false;
            if (d.size() < 3) return false;
            cls.push_back((int)d[0]);
            x.push_back(d[1]);
            y.push_back(d[2]);
            v.push_back(std::vector<double>(d.begin() + 3, d.end()));
        }
        return !cls.empty();
    }
};

// Kernel regression: the share of each class among the J nearest rows, weighted exp(-d / R).
std::vector<double> ClassProbabilities(const Training &t, const std::vector<double> &v, int J, double R, int maxClass, int skip) {
    size_t dims = std::min(v.size(), t.v[0].size());
    std::vector<std::pair<double, int>> d;
    for (size_t i = 0; i < t.cls.size(); i++)
        if ((int)i != skip) d.push_back(std::make_pair(Manhattan(v, t.v[i], dims), t.cls[i]));
    size_t k = std::min((size_t)J, d.size());
    std::partial_sort(d.begin(), d.begin() + k, d.end());
    std::vector<double> p(maxClass + 1, 0.0);
    double sum = 0;
    for (size_t i = 0; i < k; i++) {
        double w = std::exp(-d[i].first / R);
        if (d[i].second >= 1 && d[i].second <= maxClass) p[d[i].second] += w;
        sum += w;
    }
    for (double &q : p) q = sum > 0 ? q / sum : 0;
    return p;
}

bool ProbGrids(const char *param, const char *domain, int J, double R, int maxClass, const char *training, const char *outDir,
               int ignoreEmpty, FPtr f) {
    Ini ini;
    Transforms t;
    Cells cells;
    Training tr;
    if (J < 1 || R <= 0 || maxClass < 1 || !tr.Read(Path(training))) return false;
    if (!ini.Load(Path(param)) || !t.Load(ini)) return false;
    // Without a mask the first transform grid is the domain.
    std::string d = domain ? Path(domain) : t.paths[0];
    if (!cells.Load(d, t, f)) return false;
    std::vector<std::vector<double>> probs(cells.index.size());
    for (size_t i = 0; i < probs.size(); i++) {
        Progress(f, "Creating probability grids...", (long)i, (long)probs.size());
        probs[i] = ClassProbabilities(tr, cells.vectors[i], J, R, maxClass, -1);
    }
    for (int c = 1; c <= maxClass; c++) {
        if (ignoreEmpty && std::find(tr.cls.begin(), tr.cls.end(), c) == tr.cls.end()) continue;
        if (!cells.Write(Path(outDir) + "/Prob_Class" + std::to_string(c), [&](size_t i) { return probs[i][c]; })) return false;
    }
    Progress(f, "Ready...", 0, 0);
    return true;
}

}  // namespace

GDM_EXPORT int TransformPredictors(const char *param, int /*DoBatch*/, FPtr f) {
    Ini ini;
    if (!ini.Load(Path(param))) return 0;
    std::string ws = Workspace(ini);
    std::vector<Predictor> preds = ReadModel(ini, false);
    int n = ini.GetInt("PREDICTORS", "NumPredictors");
    for (int i = 1; i <= n; i++) ini.Set("TRANSPREDS", "PredTran" + std::to_string(i), "NOVALUE");
    ini.Set("TRANSPREDS", "EuclXTran", "NOVALUE");
    ini.Set("TRANSPREDS", "EuclYTran", "NOVALUE");
    Grid ref;
    bool haveRef = false;
    const Predictor *geo = nullptr;
    for (const Predictor &p : preds) {
        Progress(f, ("Transforming " + p.name).c_str(), p.index, n + 1);
        if (p.CoefSum() <= 0) continue;
        if (p.index == 0) {
            geo = &p;
            continue;
        }
        Grid g;
        std::string grid = Path(ini.Get("PREDICTORS", "EnvGrid" + std::to_string(p.index)).c_str());
        if (!g.Read(grid)) return 0;
        for (float &v : g.v)
            if (v != (float)g.nodata) v = (float)p.Transform(v);
        std::string out = ws + "/" + BaseName(GridBase(grid) + ".flt") + "_Tran";
        if (!g.Write(out)) return 0;
        ini.Set("TRANSPREDS", "PredTran" + std::to_string(p.index), out);
        if (!haveRef) ref = g, haveRef = true;
    }
    if (geo) {
        // Geographic distance scales the coordinates by its curve's slope over the whole range.
        for (int i = 1; !haveRef && i <= n; i++) haveRef = ref.Read(Path(ini.Get("PREDICTORS", "EnvGrid" + std::to_string(i)).c_str()));
        if (!haveRef) return 0;
        double last = geo->knots.back(), scale = last > 0 ? geo->Transform(last) / last : 0;
        Grid gx = ref, gy = ref;
        for (int r = 0; r < ref.nrows; r++)
            for (int c = 0; c < ref.ncols; c++)
                if (ref.IsData(r, c)) gx.v[(size_t)r * ref.ncols + c] = (float)(ref.CX(c) * scale), gy.v[(size_t)r * ref.ncols + c] = (float)(ref.CY(r) * scale);
        if (!gx.Write(ws + "/EuclX_Tran") || !gy.Write(ws + "/EuclY_Tran")) return 0;
        ini.Set("TRANSPREDS", "EuclXTran", ws + "/EuclX_Tran");
        ini.Set("TRANSPREDS", "EuclYTran", ws + "/EuclY_Tran");
    } else if (!haveRef) {
        return 0;
    }
    Progress(f, "Ready...", 0, 0);
    return ini.Save();
}

GDM_EXPORT int DomainIsValidSubGridForClassification(const char *sub, const char *ref) {
    Grid s, r;
    if (!s.Read(Path(sub)) || !r.Read(Path(ref))) return 0;
    double ox = (s.xll - r.xll) / r.cs, oy = (s.yll - r.yll) / r.cs;
    bool aligned = std::fabs(ox - std::round(ox)) < 1e-6 && std::fabs(oy - std::round(oy)) < 1e-6;
    return std::fabs(s.cs - r.cs) < 1e-9 * r.cs && aligned && ox > -1e-6 && oy > -1e-6 &&
           std::round(ox) + s.ncols <= r.ncols && std::round(oy) + s.nrows <= r.nrows;
}

GDM_EXPORT int DoGDMClassification(const char *param, const char *domain, const char *name, const char *outDir, int nClasses,
                                   int nSamples, int /*DoBatch*/, const char * /*stamp*/, FPtr f) {
    Ini ini;
    Transforms t;
    Cells cells;
    if (nClasses < 1 || !LoadAll(param, domain, ini, t, cells, f)) return 0;
    std::vector<size_t> samples = cells.Samples(nSamples);
    if ((int)samples.size() < nClasses) return 0;
    size_t dims = t.grids.size();
    std::vector<std::vector<double>> centres;
    for (int c = 0; c < nClasses; c++) centres.push_back(cells.vectors[samples[c * samples.size() / nClasses]]);
    auto nearest = [&](const std::vector<double> &v) {
        int best = 0;
        for (int c = 1; c < nClasses; c++)
            if (Manhattan(v, centres[c], dims) < Manhattan(v, centres[best], dims)) best = c;
        return best;
    };
    std::vector<int> member(samples.size(), -1);
    for (int it = 0; it < 100; it++) {
        Progress(f, "Clustering samples...", it, 100);
        bool changed = false;
        for (size_t s = 0; s < samples.size(); s++) {
            int c = nearest(cells.vectors[samples[s]]);
            changed |= c != member[s];
            member[s] = c;
        }
        if (!changed) break;
        for (int c = 0; c < nClasses; c++) {
            std::vector<double> sum(dims, 0.0);
            int count = 0;
            for (size_t s = 0; s < samples.size(); s++)
                if (member[s] == c) {
                    for (size_t k = 0; k < dims; k++) sum[k] += cells.vectors[samples[s]][k];
                    count++;
                }
            if (count)
                for (size_t k = 0; k < dims; k++) centres[c][k] = sum[k] / count;
        }
    }
    bool ok = cells.Write(Path(outDir) + "/" + Path(name), [&](size_t i) { return nearest(cells.vectors[i]) + 1; });
    Progress(f, "Ready...", 0, 0);
    return ok;
}

GDM_EXPORT int CreateClassTrainingTable(const char *param, const char *domain, const char *outCsv, int nSamples, FPtr f) {
    Ini ini;
    Transforms t;
    Cells cells;
    if (!LoadAll(param, domain, ini, t, cells, f)) return 0;
    std::ofstream o(Path(outCsv));
    if (!o) return 0;
    o << "Class,X,Y";
    for (const std::string &n : t.names) o << "," << n;
    o << "\n";
    int row = 0;
    for (size_t s : cells.Samples(nSamples)) {
        o << ++row << "," << Num(cells.X(s)) << "," << Num(cells.Y(s));
        for (double v : cells.vectors[s]) o << "," << Num(v);
        o << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return row > 0;
}

GDM_EXPORT int ClassifyFromTable(const char *param, const char *table, int nSamples, int nPreds, const char *domain, const char *name,
                                 FPtr f) {
    Ini ini;
    Transforms t;
    Cells cells;
    Training tr;
    if (!tr.Read(Path(table)) || !LoadAll(param, domain, ini, t, cells, f)) return 0;
    size_t rows = std::min((size_t)std::max(nSamples, 1), tr.cls.size());
    size_t dims = std::min({(size_t)std::max(nPreds, 0), t.grids.size(), tr.v[0].size()});
    bool ok = cells.Write(Workspace(ini) + "/" + Path(name), [&](size_t i) {
        size_t best = 0;
        for (size_t r = 1; r < rows; r++)
            if (Manhattan(cells.vectors[i], tr.v[r], dims) < Manhattan(cells.vectors[i], tr.v[best], dims)) best = r;
        return tr.cls[best];
    });
    Progress(f, "Ready...", 0, 0);
    return ok;
}

GDM_EXPORT int DoStandardGDMDensity(const char *param, const char *domain, const char *outGrid, const char *sampleCsv, int nSamples,
                                    int nearest, float cutoff, int sos, const char * /*stamp*/, FPtr f) {
    Ini ini;
    Transforms t;
    Cells cells;
    if (!LoadAll(param, domain, ini, t, cells, f)) return 0;
    std::vector<size_t> samples = cells.Samples(nSamples);
    if (samples.empty()) return 0;
    std::ofstream o(Path(sampleCsv));
    if (!o) return 0;
    o << "X,Y";
    for (const std::string &n : t.names) o << "," << n;
    o << "\n";
    for (size_t s : samples) {
        o << Num(cells.X(s)) << "," << Num(cells.Y(s));
        for (double v : cells.vectors[s]) o << "," << Num(v);
        o << "\n";
    }
    size_t dims = t.grids.size();
    bool ok = cells.Write(Path(outGrid), [&](size_t i) {
        double best = 0, sum = 0;
        int count = 0;
        for (size_t s : samples) {
            double d = Manhattan(cells.vectors[i], cells.vectors[s], dims);
            if (cutoff < 100 && d > cutoff) continue;
            double sim = std::exp(-d);
            best = std::max(best, sim);
            sum += sim;
            count++;
        }
        if (nearest) return best;
        return sos ? sum : (count ? sum / count : 0.0);
    });
    Progress(f, "Ready...", 0, 0);
    return ok;
}

GDM_EXPORT int CreateJRTrainingFile(const char *param, const char *training, const char *outCsv, FPtr f) {
    Ini ini;
    Transforms t;
    Training tr;
    if (!ini.Load(Path(param)) || !t.Load(ini) || !tr.Read(Path(training))) return 0;
    std::ofstream o(Path(outCsv));
    if (!o) return 0;
    o << "ClassID,X,Y";
    for (const std::string &n : t.names) o << "," << n;
    o << "\n";
    int rows = 0;
    std::vector<double> v;
    for (size_t i = 0; i < tr.cls.size(); i++) {
        if (!t.At(tr.x[i], tr.y[i], v)) continue;  // off the transformed grids
        o << tr.cls[i] << "," << Num(tr.x[i]) << "," << Num(tr.y[i]);
        for (double d : v) o << "," << Num(d);
        o << "\n";
        rows++;
    }
    Progress(f, "Ready...", 0, 0);
    return rows > 0;
}

GDM_EXPORT int GetBestJRParams(int *J, double *R, int *maxClass, const char *training, const char *sosCsv, FPtr f) {
    Training tr;
    *J = 0, *R = 0, *maxClass = 0;
    if (!tr.Read(Path(training)) || tr.cls.size() < 2) return 0;
    int maxC = *std::max_element(tr.cls.begin(), tr.cls.end());
    std::ofstream o(Path(sosCsv));
    if (!o || maxC < 1) return 0;
    o << "J,R,SOS\n";
    int n = (int)tr.cls.size();
    double bestSOS = 1e300;
    for (int j = std::min(10, n - 1); j <= n - 1; j += 10) {
        for (int r = 1; r <= 9; r++) {
            Progress(f, "Searching J and R...", j, n);
            double sos = 0;
            for (int i = 0; i < n; i++) {
                std::vector<double> p = ClassProbabilities(tr, tr.v[i], j, r / 10.0, maxC, i);
                for (int c = 1; c <= maxC; c++) sos += std::pow(p[c] - (tr.cls[i] == c ? 1 : 0), 2);
            }
            o << j << "," << Num(r / 10.0) << "," << Num(sos) << "\n";
            if (sos < bestSOS) bestSOS = sos, *J = j, *R = r / 10.0;
        }
    }
    *maxClass = maxC;
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int DoUnconstrainedBinaryProbGridsExternal(const char *param, int /*userDef*/, int J, double R, int maxClass,
                                                      const char *training, const char *outDir, int ignoreEmpty,
                                                      const char * /*stamp*/, FPtr f) {
    return ProbGrids(param, nullptr, J, R, maxClass, training, outDir, ignoreEmpty, f);
}

GDM_EXPORT int DoMaskedUnconstrainedBinaryProbGridsExternal(const char *param, int /*userDef*/, int J, double R, int maxClass,
                                                            const char *training, const char *mask, const char *outDir,
                                                            int ignoreEmpty, const char * /*stamp*/, FPtr f) {
    return ProbGrids(param, mask, J, R, maxClass, training, outDir, ignoreEmpty, f);
}
