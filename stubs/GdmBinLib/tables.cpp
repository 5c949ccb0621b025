// Stand-in for the native GDM engine (see gdm.h): core site-pair tables from composite,
// site-plus-species and site-by-species tables, predictor extraction and grid filtering.
#include "gdm.h"

#include <cmath>
#include <fstream>
#include <map>

using namespace gdm;

namespace {

// One site: its coordinates and species values (presence 1, or abundance).
struct Site {
    double x, y;
    std::map<std::string, double> species;
};

const char *CORE_HEADER = "Response,Weights,X0,Y0,X1,Y1";

// Sorensen dissimilarity on presence, Bray-Curtis on abundance: 1 - 2 * shared / total.
double Dissimilarity(const Site &a, const Site &b, bool abundance) {
    double shared = 0, total = 0;
    for (const auto &s : a.species) {
        auto o = b.species.find(s.first);
        double av = abundance ? s.second : 1, bv = o == b.species.end() ? 0 : (abundance ? o->second : 1);
        shared += std::fmin(av, bv);
        total += av;
    }
    for (const auto &s : b.species) total += abundance ? s.second : 1;
    return total > 0 ? 1.0 - 2.0 * shared / total : 0.0;
}

int Richness(const Site &s) {
    int n = 0;
    for (const auto &sp : s.species) n += sp.second > 0;
    return n;
}

// Every pair of sites: dissimilarity, weight 1, richness sum or its square root.
bool WritePairs(const std::vector<Site> &sites, const std::string &out, bool abundance, int weighting, FPtr f) {
    if (sites.size() < 2) return false;
    std::ofstream o(out);
    if (!o) return false;
    o << CORE_HEADER << "\n";
    for (size_t i = 0; i < sites.size(); i++) {
        Progress(f, "Creating site pairs...", (long)i, (long)sites.size());
        for (size_t j = i + 1; j < sites.size(); j++) {
            double w = 1.0, sum = Richness(sites[i]) + Richness(sites[j]);
            if (weighting == 1) w = sum;
            else if (weighting == 2) w = std::sqrt(sum);
            o << Num(Dissimilarity(sites[i], sites[j], abundance)) << "," << Num(w) << "," << Num(sites[i].x) << ","
              << Num(sites[i].y) << "," << Num(sites[j].x) << "," << Num(sites[j].y) << "\n";
        }
    }
    Progress(f, "Ready...", 0, 0);
    return (bool)o;
}

// Moves (x, y) onto the mask: false off the mask's data; with aggregate, to the cell centre.
bool OnMask(const Grid *mask, bool aggregate, double &x, double &y) {
    if (!mask) return true;
    int r, c;
    if (!mask->Cell(x, y, r, c) || !mask->IsData(r, c)) return false;
    if (aggregate) {
        x = mask->CX(c);
        y = mask->CY(r);
    }
    return true;
}

// Sites of a site-plus-species table, one a distinct X,Y (after masking), in order of appearance.
bool SitePlusSpecies(const char *in, const Grid *mask, bool aggregate, bool abundance, std::vector<Site> &sites) {
    Table t;
    // X,Y,Species_Code and, for abundance, a fourth column: any other table is refused.
    if (!t.Read(Path(in)) || t.header.size() < (abundance ? 4u : 3u) || t.header.size() > 4) return false;
    std::map<std::pair<double, double>, size_t> index;
    for (const auto &r : t.rows) {
        double x, y, a = 1;
        if (r.size() < 3 || !ToDouble(r[0], x) || !ToDouble(r[1], y)) return false;
        if (abundance && (r.size() < 4 || !ToDouble(r[3], a))) return false;
        if (!OnMask(mask, aggregate, x, y)) continue;
        auto key = std::make_pair(x, y);
        if (!index.count(key)) {
            index[key] = sites.size();
            sites.push_back(Site{x, y, {}});
        }
        double &v = sites[index[key]].species[r[2]];
        v = abundance ? v + a : 1;
    }
    return true;
}

// Sites of a site-by-species table.
bool SiteBySpecies(const char *in, std::vector<Site> &sites) {
    Table t;
    if (!t.Read(Path(in)) || t.header.size() < 3) return false;
    for (const auto &r : t.rows) {
        Site s;
        if (r.size() != t.header.size() || !ToDouble(r[0], s.x) || !ToDouble(r[1], s.y)) return false;
        for (size_t i = 2; i < r.size(); i++) {
            double v;
            if (!ToDouble(r[i], v)) return false;
            if (v > 0) s.species[t.header[i]] = v;
        }
        sites.push_back(s);
    }
    return true;
}

bool ReadMask(const char *path, Grid &mask) {
    return mask.Read(Path(path));
}

}  // namespace

GDM_EXPORT int CreateCompositeFromComposite(const char *in, const char *out, FPtr f) {
    Table t;
    if (!t.Read(Path(in)) || t.header.size() < 6 || t.rows.empty()) return 0;
    std::ofstream o(Path(out));
    if (!o) return 0;
    o << CORE_HEADER << "\n";
    for (const auto &r : t.rows) {
        if (r.size() < 6) return 0;
        o << r[0] << "," << r[1] << "," << r[2] << "," << r[3] << "," << r[4] << "," << r[5] << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int CreateMaskedCompositeFromComposite(const char *in, const char *mask, const char *out, int aggregate, FPtr f) {
    Table t;
    Grid m;
    std::vector<std::vector<double>> data;
    if (!t.Read(Path(in)) || !ReadNumeric(t, data) || !ReadMask(mask, m)) return 0;
    std::ofstream o(Path(out));
    if (!o) return 0;
    o << CORE_HEADER << "\n";
    for (auto &r : data) {
        if (!OnMask(&m, aggregate, r[2], r[3]) || !OnMask(&m, aggregate, r[4], r[5])) continue;
        o << Num(r[0]) << "," << Num(r[1]) << "," << Num(r[2]) << "," << Num(r[3]) << "," << Num(r[4]) << "," << Num(r[5]) << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int CreateCompositeFromSitePlusSpecies(const char *in, const char *out, int abundance, int weighting, FPtr f) {
    std::vector<Site> sites;
    return SitePlusSpecies(in, nullptr, false, abundance, sites) && WritePairs(sites, Path(out), abundance, weighting, f);
}

GDM_EXPORT int CreateCompositeFromMaskedSitePlusSpecies(const char *in, const char *mask, const char *out, int aggregate,
                                                        int abundance, int weighting, FPtr f) {
    Grid m;
    std::vector<Site> sites;
    return ReadMask(mask, m) && SitePlusSpecies(in, &m, aggregate, abundance, sites) &&
           WritePairs(sites, Path(out), abundance, weighting, f);
}

GDM_EXPORT int MaskSiteBySpeciesTable(const char *in, const char *out, const char *mask, int aggregate, FPtr f) {
    Table t;
    Grid m;
    if (!t.Read(Path(in)) || t.header.size() < 3 || !ReadMask(mask, m)) return 0;
    // A table of 0 and 1 only is presence: merged rows take the maximum, abundances add up.
    bool presence = true;
    std::vector<std::vector<double>> rows;
    for (const auto &r : t.rows) {
        std::vector<double> v(r.size());
        if (r.size() != t.header.size()) return 0;
        for (size_t i = 0; i < r.size(); i++) {
            if (!ToDouble(r[i], v[i])) return 0;
            if (i > 1 && v[i] != 0 && v[i] != 1) presence = false;
        }
        rows.push_back(v);
    }
    std::vector<std::vector<double>> kept;
    std::map<std::pair<double, double>, size_t> cells;
    for (auto &v : rows) {
        if (!OnMask(&m, aggregate, v[0], v[1])) continue;
        auto key = std::make_pair(v[0], v[1]);
        if (!aggregate || !cells.count(key)) {
            cells[key] = kept.size();
            kept.push_back(v);
            continue;
        }
        std::vector<double> &k = kept[cells[key]];
        for (size_t i = 2; i < v.size(); i++) k[i] = presence ? std::fmax(k[i], v[i]) : k[i] + v[i];
    }
    std::ofstream o(Path(out));
    if (!o) return 0;
    for (size_t i = 0; i < t.header.size(); i++) o << (i ? "," : "") << t.header[i];
    o << "\n";
    for (const auto &k : kept) {
        for (size_t i = 0; i < k.size(); i++) o << (i ? "," : "") << Num(k[i]);
        o << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int CreateCompositeFromSiteBySpecies(const char *in, const char *out, int richness, int weighting, FPtr f) {
    std::vector<Site> sites, kept;
    if (!SiteBySpecies(in, sites)) return 0;
    for (const Site &s : sites)
        if (Richness(s) > richness) kept.push_back(s);
    return WritePairs(kept, Path(out), false, weighting, f);
}

GDM_EXPORT int CreateCompositeFromSiteBySpeciesAbundance(const char *in, const char *out, int weighting, FPtr f) {
    std::vector<Site> sites;
    return SiteBySpecies(in, sites) && WritePairs(sites, Path(out), true, weighting, f);
}

GDM_EXPORT int ExtractPredictors(const char *par, int /*DoBatch*/, FPtr f) {
    Ini ini;
    if (!ini.Load(Path(par))) return 0;
    Table t;
    std::vector<std::vector<double>> data;
    if (!t.Read(Path(ini.Get("INPUT", "InputTable").c_str())) || !ReadNumeric(t, data)) return 0;
    int n = ini.GetInt("PREDICTORS", "NumPredictors");
    std::vector<Grid> grids(n);
    std::vector<std::map<double, double>> lookups(n);
    std::vector<std::string> names(n);
    for (int i = 0; i < n; i++) {
        std::string s = std::to_string(i + 1), grid = Path(ini.Get("PREDICTORS", "EnvGrid" + s).c_str());
        Progress(f, "Reading predictor grids...", i, n);
        if (!grids[i].Read(grid)) return 0;
        names[i] = BaseName(GridBase(grid) + ".flt");
        if (ini.GetInt("PREDICTORS", "PredType" + s) == 2) {
            // A categorical grid holds codes; the lookup table's first two columns map code to value.
            Table lookup;
            if (!lookup.Read(Path(ini.Get("PREDICTORS", "CatLookup" + s).c_str()))) return 0;
            lookup.rows.insert(lookup.rows.begin(), lookup.header);
            for (const auto &r : lookup.rows) {
                double code, value;
                if (r.size() >= 2 && ToDouble(r[0], code) && ToDouble(r[1], value)) lookups[i][code] = value;
            }
            if (lookups[i].empty()) return 0;
        }
    }
    std::ofstream o(Path(ini.Get("OUTPUT", "OutputTable").c_str()));
    if (!o) return 0;
    o << CORE_HEADER;
    for (int site = 1; site <= 2; site++)
        for (int i = 0; i < n; i++) o << ",S" << site << "_" << names[i];
    o << "\n";
    for (size_t row = 0; row < data.size(); row++) {
        const std::vector<double> &r = data[row];
        Progress(f, "Extracting predictors...", (long)row, (long)data.size());
        std::vector<double> values(2 * n);
        bool ok = true;
        for (int site = 0; site < 2 && ok; site++) {
            for (int i = 0; i < n && ok; i++) {
                double v;
                ok = grids[i].Sample(r[2 + 2 * site], r[3 + 2 * site], v);
                if (ok && !lookups[i].empty()) {
                    auto it = lookups[i].find(v);
                    ok = it != lookups[i].end();
                    if (ok) v = it->second;
                }
                values[site * n + i] = v;
            }
        }
        if (!ok) continue;  // a site off the grids or on no-data
        o << t.rows[row][0] << "," << t.rows[row][1] << "," << t.rows[row][2] << "," << t.rows[row][3] << ","
          << t.rows[row][4] << "," << t.rows[row][5];
        for (double v : values) o << "," << Num(v);
        o << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int FilterTableThruGrids(const char *in, const char **gridPaths, int nGrids, const char *out, FPtr f) {
    Table t;
    std::vector<std::vector<double>> data;
    if (!t.Read(Path(in)) || !ReadNumeric(t, data) || nGrids < 1) return 0;
    std::vector<Grid> grids(nGrids);
    for (int i = 0; i < nGrids; i++)
        if (!grids[i].Read(Path(gridPaths[i]))) return 0;
    std::ofstream o(Path(out));
    if (!o) return 0;
    for (size_t i = 0; i < t.header.size(); i++) o << (i ? "," : "") << t.header[i];
    o << "\n";
    for (size_t row = 0; row < data.size(); row++) {
        Progress(f, "Filtering table...", (long)row, (long)data.size());
        bool ok = true;
        double v;
        for (const Grid &g : grids)
            ok = ok && g.Sample(data[row][2], data[row][3], v) && g.Sample(data[row][4], data[row][5], v);
        if (!ok) continue;
        for (size_t i = 0; i < t.rows[row].size(); i++) o << (i ? "," : "") << t.rows[row][i];
        o << "\n";
    }
    Progress(f, "Ready...", 0, 0);
    return 1;
}

GDM_EXPORT int GetGridMinMax(const char *grid, double *dMin, double *dMax, FPtr f) {
    Grid g;
    if (!g.Read(Path(grid))) return 0;
    bool any = false;
    for (int r = 0; r < g.nrows; r++) {
        for (int c = 0; c < g.ncols; c++) {
            if (!g.IsData(r, c)) continue;
            double v = g.At(r, c);
            if (!any || v < *dMin) *dMin = v;
            if (!any || v > *dMax) *dMax = v;
            any = true;
        }
    }
    Progress(f, "Ready...", 0, 0);
    return any;
}
