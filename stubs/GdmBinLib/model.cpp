// Stand-in for the native GDM engine (see gdm.h): knots, the model fit, prediction and backward
// elimination. The fit is iteratively reweighted non-negative least squares on the weighted
// binomial deviance with predicted dissimilarity 1 - exp(-eta).
#include "gdm.h"

#include <algorithm>
#include <cmath>
#include <fstream>

using namespace gdm;

namespace {

struct Fit {
    double intercept = 0, nullDev = 0, dev = 0, explained = 0;
    std::vector<double> beta, eta;
};

double WeightedDeviance(const std::vector<double> &y, const std::vector<double> &w, const std::vector<double> &mu) {
    double d = 0;
    for (size_t i = 0; i < y.size(); i++) {
        double m = std::min(std::max(mu[i], 1e-12), 1 - 1e-12), t = 0;
        if (y[i] > 0) t += y[i] * std::log(y[i] / m);
        if (y[i] < 1) t += (1 - y[i]) * std::log((1 - y[i]) / (1 - m));
        d += 2 * w[i] * t;
    }
    return d;
}

// Non-negative least squares on the normal equations A b = c, by coordinate descent.
void NNLS(const std::vector<std::vector<double>> &A, const std::vector<double> &c, std::vector<double> &b) {
    size_t p = c.size();
    for (int sweep = 0; sweep < 2000; sweep++) {
        double change = 0;
        for (size_t j = 0; j < p; j++) {
            if (A[j][j] <= 0) continue;
            double g = c[j];
            for (size_t k = 0; k < p; k++) g -= A[j][k] * b[k];
            double nb = std::max(0.0, b[j] + g / A[j][j]);
            change = std::max(change, std::fabs(nb - b[j]));
            b[j] = nb;
        }
        if (change < 1e-12) break;
    }
}

// Fits intercept and coefficients (all >= 0) to the design X.
Fit FitGLM(const std::vector<std::vector<double>> &X, const std::vector<double> &y, const std::vector<double> &w) {
    size_t n = y.size(), p = (X.empty() ? 0 : X[0].size()) + 1;
    Fit fit;
    double sw = 0, swy = 0;
    for (size_t i = 0; i < n; i++) sw += w[i], swy += w[i] * y[i];
    fit.nullDev = WeightedDeviance(y, w, std::vector<double>(n, sw > 0 ? swy / sw : 0));
    std::vector<double> b(p, 0.0);
    fit.eta.assign(n, 0);
    for (size_t i = 0; i < n; i++) fit.eta[i] = -std::log(1 - std::min(std::max(y[i], 0.05), 0.95));
    double prev = 1e300;
    for (int it = 0; it < 100; it++) {
        std::vector<std::vector<double>> A(p, std::vector<double>(p, 0));
        std::vector<double> c(p, 0), row(p);
        for (size_t i = 0; i < n; i++) {
            double mu = std::min(std::max(1 - std::exp(-fit.eta[i]), 1e-6), 1 - 1e-6);
            double z = fit.eta[i] + (y[i] - mu) / (1 - mu), ww = w[i] * (1 - mu) / mu;
            row[0] = 1;
            for (size_t j = 1; j < p; j++) row[j] = X[i][j - 1];
            for (size_t j = 0; j < p; j++) {
                c[j] += ww * row[j] * z;
                for (size_t k = 0; k < p; k++) A[j][k] += ww * row[j] * row[k];
            }
        }
        NNLS(A, c, b);
        std::vector<double> mu(n);
        for (size_t i = 0; i < n; i++) {
            double e = b[0];
            for (size_t j = 1; j < p; j++) e += b[j] * X[i][j - 1];
            fit.eta[i] = e;
            mu[i] = 1 - std::exp(-e);
        }
        fit.dev = WeightedDeviance(y, w, mu);
        if (std::fabs(prev - fit.dev) <= 1e-10 * (fit.dev + 1e-10)) break;
        prev = fit.dev;
    }
    fit.intercept = b[0];
    fit.beta.assign(b.begin() + 1, b.end());
    fit.explained = fit.nullDev > 0 ? 100.0 * (1 - fit.dev / fit.nullDev) : 0;
    return fit;
}

// The composite table of a parameter file, with each predictor's columns found.
bool LoadData(const Ini &ini, std::vector<Predictor> &preds, Table &t, std::vector<std::vector<double>> &data) {
    return t.Read(Path(ini.Get("RESPONSE", "InputData").c_str())) && ReadNumeric(t, data) && FindColumns(preds, t);
}

Fit FitPredictors(std::vector<Predictor> &preds, const std::vector<std::vector<double>> &data) {
    std::vector<std::vector<double>> X(data.size());
    std::vector<double> y(data.size()), w(data.size());
    for (size_t i = 0; i < data.size(); i++) {
        PairColumns(preds, data[i], X[i]);
        y[i] = std::min(std::max(data[i][0], 0.0), 1.0);
        w[i] = data[i][1];
    }
    Fit fit = FitGLM(X, y, w);
    size_t k = 0;
    for (Predictor &p : preds)
        for (double &c : p.coefs) c = fit.beta[k++];
    return fit;
}

// Every predictor of the file with its columns, in use or not (for the knots).
std::vector<Predictor> AllPredictors(const Ini &ini) {
    Ini all = ini;
    all.Set("GDMODEL", "UseEuclidean", "1");
    int n = ini.GetInt("PREDICTORS", "NumPredictors");
    for (int i = 1; i <= n; i++) all.Set("PREDICTORS", "UseEnv" + std::to_string(i), "1");
    return ReadModel(all, false);
}

// Rewrites the knots of every predictor but user-defined ones: the interior at equal quantile
// steps of the pooled data; with bEnds also the first and last (data, or grid for psGrid).
// The caller saves the file.
bool UpdateKnots(Ini &ini, bool bEnds, FPtr f) {
    std::vector<Predictor> preds = AllPredictors(ini);
    Table t;
    std::vector<std::vector<double>> data;
    if (!LoadData(ini, preds, t, data)) return false;
    for (size_t n = 0; n < preds.size(); n++) {
        Predictor &p = preds[n];
        Progress(f, "Extracting quantiles...", (long)n, (long)preds.size());
        int nSpl = (int)p.knots.size();
        if (p.quantType == 2 || nSpl < 2) continue;
        std::vector<double> v;
        for (const auto &r : data) {
            if (p.index == 0) v.push_back(std::hypot(r[4] - r[2], r[5] - r[3]));
            else v.push_back(r[p.col1]), v.push_back(r[p.col2]);
        }
        std::sort(v.begin(), v.end());
        if (bEnds) {
            p.knots.front() = v.front();
            p.knots.back() = v.back();
            Grid g;
            double lo, hi;
            if (p.quantType == 1 && g.Read(Path(ini.Get("PREDICTORS", "EnvGrid" + std::to_string(p.index)).c_str()))) {
                bool any = false;
                for (size_t c = 0; c < g.v.size(); c++) {
                    if (g.v[c] == (float)g.nodata) continue;
                    lo = any ? std::min(lo, (double)g.v[c]) : g.v[c];
                    hi = any ? std::max(hi, (double)g.v[c]) : g.v[c];
                    any = true;
                }
                if (any) p.knots.front() = lo, p.knots.back() = hi;
            }
        }
        for (int k = 1; k < nSpl - 1; k++) {
            double q = v[(size_t)std::lround((double)k / (nSpl - 1) * (v.size() - 1))];
            p.knots[k] = std::min(std::max(q, p.knots.front()), p.knots.back());
        }
        for (int k = 0; k < nSpl; k++) {
            std::string s = std::to_string(k + 1);
            if (p.index == 0) ini.SetNum("PREDICTORS", "EuclSplVal" + s, p.knots[k]);
            else ini.SetNum("PREDICTORS", "PredSplVal" + std::to_string(p.index) + "." + s, p.knots[k]);
        }
    }
    Progress(f, "Ready...", 0, 0);
    return true;
}

// Writes the coefficients (0 for predictors not fitted) and the model figures.
void WriteFit(Ini &ini, const std::vector<Predictor> &fitted, const Fit &fit, size_t nPairs) {
    double sum = 0;
    int active = 0, positive = 0;
    for (const Predictor &p : AllPredictors(ini)) {
        const Predictor *q = nullptr;
        for (const Predictor &r : fitted)
            if (r.index == p.index) q = &r;
        for (size_t k = 0; k < p.knots.size(); k++) {
            double c = q ? q->coefs[k] : 0;
            std::string s = std::to_string(k + 1);
            if (p.index == 0) ini.SetNum("PREDICTORS", "EuclCoef" + s, c);
            else ini.SetNum("PREDICTORS", "PredCoef" + std::to_string(p.index) + "." + s, c);
            positive += c > 0;
        }
        if (q && q->CoefSum() > 0) active++, sum += q->CoefSum();
    }
    ini.SetNum("GDMODEL", "Intercept", fit.intercept);
    ini.SetNum("GDMODEL", "NullDeviance", fit.nullDev);
    ini.SetNum("GDMODEL", "GDMDeviance", fit.dev);
    ini.SetNum("GDMODEL", "DevExplained", fit.explained);
    ini.SetNum("GDMODEL", "NumberSitePairs", (double)nPairs);
    ini.SetNum("GDMODEL", "SumOfCoefficients", sum);
    ini.SetNum("GDMODEL", "NumberOfActivePredictors", active);
    ini.SetNum("GDMODEL", "NumberCoefficients>0", positive);
}

// Loads the file with fresh interior knots, and the in-use predictors' data. A fit needs a
// predictor; a backward elimination (bSkipDropped) that has dropped them all has only the intercept.
bool Prepare(const char *param, Ini &ini, std::vector<Predictor> &preds, std::vector<std::vector<double>> &data, bool bSkipDropped, FPtr f) {
    Table t;
    if (!ini.Load(Path(param)) || !UpdateKnots(ini, false, f)) return false;
    preds = ReadModel(ini, bSkipDropped);
    return (bSkipDropped || !preds.empty()) && LoadData(ini, preds, t, data);
}

}  // namespace

GDM_EXPORT int ExtractAndUpdateQuantiles(const char *param, int /*DoBatch*/, FPtr f) {
    Ini ini;
    return ini.Load(Path(param)) && UpdateKnots(ini, false, f) && ini.Save();
}

GDM_EXPORT int ExtractAndUpdateAllQuantiles(const char *param, int /*DoBatch*/, FPtr f) {
    Ini ini;
    return ini.Load(Path(param)) && UpdateKnots(ini, true, f) && ini.Save();
}

GDM_EXPORT int GDM_FitFromParamFile(const char *param, int /*DoBatch*/, FPtr f) {
    Ini ini;
    std::vector<Predictor> preds;
    std::vector<std::vector<double>> data;
    if (!Prepare(param, ini, preds, data, false, f)) return 0;
    Progress(f, "Fitting GDM...", 50, 100);
    Fit fit = FitPredictors(preds, data);
    WriteFit(ini, preds, fit, data.size());
    std::ofstream o(Path(ini.Get("GDMODEL", "WorkspacePath").c_str()) + "/ObservedVsPredicted.csv");
    if (!o) return 0;
    o << "Observed,PredictedEcoDist,PredictedDissimilarity\n";
    for (size_t i = 0; i < data.size(); i++)
        o << Num(data[i][0]) << "," << Num(fit.eta[i]) << "," << Num(1 - std::exp(-fit.eta[i])) << "\n";
    Progress(f, "Ready...", 0, 0);
    return ini.Save();
}

GDM_EXPORT int GDM_PredictFromParamFile(const char *model, const char *in, const char *out, FPtr f) {
    Ini ini;
    Table t;
    std::vector<std::vector<double>> data;
    if (!ini.Load(Path(model)) || !t.Read(Path(in)) || !ReadNumeric(t, data)) return 0;
    std::vector<Predictor> preds = ReadModel(ini, false);
    if (!FindColumns(preds, t)) return 0;
    double intercept = ini.GetDouble("GDMODEL", "Intercept");
    std::ofstream o(Path(out));
    if (!o) return 0;
    o << "X0,Y0,X1,Y1,PredictedEcoDist,PredictedDissimilarity\n";
    std::vector<double> x;
    for (size_t i = 0; i < data.size(); i++) {
        Progress(f, "Predicting...", (long)i, (long)data.size());
        PairColumns(preds, data[i], x);
        double eta = intercept;
        size_t k = 0;
        for (const Predictor &p : preds)
            for (double c : p.coefs) eta += c * x[k++];
        o << Num(data[i][2]) << "," << Num(data[i][3]) << "," << Num(data[i][4]) << "," << Num(data[i][5]) << "," << Num(eta)
          << "," << Num(1 - std::exp(-eta)) << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int PerformBatchedBackwardEliminationGDM(const char *param, FPtr f, UPtr u) {
    Ini ini;
    std::vector<Predictor> preds;
    std::vector<std::vector<double>> data;
    if (!Prepare(param, ini, preds, data, true, f)) return 0;
    Fit full = FitPredictors(preds, data);
    u(full.explained, 0, -1, 0);
    int numPreds = ini.GetInt("PREDICTORS", "NumPredictors");
    int run = ini.GetInt("Elimination_Runs", "NumRuns") + 1;
    ini.SetNum("Elimination_Runs", "NumRuns", run);
    std::string sec = "Elimination_Run_" + std::to_string(run);
    ini.RemoveSection(sec);
    double fullSum = 0;
    for (const Predictor &p : preds) fullSum += p.CoefSum();
    ini.SetNum(sec, "ElimRunSumOfCoeffs", fullSum);
    for (size_t d = 0; d < preds.size(); d++) {
        int j = preds[d].index;
        std::string locked = j == 0 ? "DroppedEuclPred" : "DroppedPred" + std::to_string(j);
        if (ini.GetInt("PREDICTORS", locked) == -1) continue;  // locked in: not tested
        Progress(f, ("Testing without " + preds[d].name).c_str(), (long)d, (long)preds.size());
        u(full.explained, 0, -5, j);
        std::vector<Predictor> reduced = preds;
        reduced.erase(reduced.begin() + d);
        Fit fit = FitPredictors(reduced, data);
        u(full.explained, 0, -10, j);
        u(fit.explained, full.explained - fit.explained, preds[d].CoefSum(), j);
        std::string s = std::to_string(j);
        ini.Set(sec, "DroppedPred_" + s, preds[d].name);
        ini.SetNum(sec, "Intercept_" + s, fit.intercept);
        ini.SetNum(sec, "DevianceExplained_" + s, fit.explained);
        ini.SetNum(sec, "PredictorExplainedDeviance_" + s, full.explained - fit.explained);
        ini.SetNum(sec, "SumOfCoeffs_" + s, preds[d].CoefSum());
        ini.SetNum(sec, "NumPreds_" + s, (double)reduced.size());
        for (int k = 0; k <= numPreds; k++) {
            double sum = 0;
            for (const Predictor &p : reduced)
                if (p.index == k) sum = p.CoefSum();
            ini.SetNum(sec, "TestPred_" + s + "." + std::to_string(k), sum);
        }
    }
    WriteFit(ini, preds, full, data.size());
    Progress(f, "Ready...", 0, 0);
    return ini.Save();
}
