/* Maximum-likelihood fit of a two-parameter ROC model to rating-category frequencies, shared by
   the RSCR190A, PROPR190 and CBM190A stand-ins. Category 1 is the most normal. The numCat - 1
   thresholds t1 < t2 < ... split the normal cases' N(0, 1) axis into the categories; the fit is
   over the two model parameters, t1 and the logs of the gaps between thresholds, with GSL's BFGS
   minimiser on a central-difference gradient. */
#include <math.h>
#include <gsl/gsl_cdf.h>
#include <gsl/gsl_errno.h>
#include <gsl/gsl_integration.h>
#include <gsl/gsl_multimin.h>
#include "rocfit.h"

typedef struct {
    const rocmodel *model;
    int k;
    const double *fn, *fa;
} fitdata;

double roc_clamp(double x, double lo, double hi)
{
    return x < lo ? lo : x > hi ? hi : x;
}

static void thresholds(const gsl_vector *x, int k, double *t)
{
    int j;
    t[0] = gsl_vector_get(x, 2);
    for (j = 1; j < k - 1; j++)
        t[j] = t[j - 1] + exp(roc_clamp(gsl_vector_get(x, 2 + j), -40.0, 40.0));
}

static double loglik_term(double count, double p)
{
    return count > 0.0 ? count * log(p > 1e-300 ? p : 1e-300) : 0.0;
}

/* Minus the log likelihood of category j, whose upper end is at (f1, t1) and lower at (f2, t2). */
static double cell(const fitdata *d, int j, double f1, double t1, double f2, double t2)
{
    return -loglik_term(d->fn[j], f1 - f2) - loglik_term(d->fa[j], t1 - t2);
}

/* The curve at every threshold: point j is at threshold j - 1, point 0 is (1, 1), point k (0, 0). */
static void points(const fitdata *d, const double m[2], const double *t, double *fp, double *tp)
{
    int j;
    fp[0] = tp[0] = 1.0;
    fp[d->k] = tp[d->k] = 0.0;
    for (j = 1; j < d->k; j++) {
        fp[j] = gsl_cdf_ugaussian_Q(t[j - 1]);
        tp[j] = d->model->tpf(m, t[j - 1]);
    }
}

/* Minus the log likelihood. */
static double nll(const gsl_vector *x, void *params)
{
    fitdata *d = params;
    double m[2] = { gsl_vector_get(x, 0), gsl_vector_get(x, 1) };
    double t[128], fp[129], tp[129], sum = 0.0;
    int j;
    thresholds(x, d->k, t);
    points(d, m, t, fp, tp);
    for (j = 0; j < d->k; j++)
        sum += cell(d, j, fp[j], tp[j], fp[j + 1], tp[j + 1]);
    return isfinite(sum) ? sum : 1e300;
}

/* Central differences: for the model parameters on the whole sum, for each threshold on the two
   categories it bounds, carried to t1 and the log gaps through suffix sums. */
static void nll_df(const gsl_vector *x, void *params, gsl_vector *g)
{
    fitdata *d = params;
    gsl_vector *y = gsl_vector_alloc(x->size);
    double m[2] = { gsl_vector_get(x, 0), gsl_vector_get(x, 1) };
    double t[128], fp[129], tp[129], dt[128], up, down, h, sum = 0.0;
    int i, j;
    gsl_vector_memcpy(y, x);
    for (i = 0; i < 2; i++) {
        double xi = gsl_vector_get(x, i);
        h = 1e-6 * (1.0 + fabs(xi));
        gsl_vector_set(y, i, xi + h);
        up = nll(y, params);
        gsl_vector_set(y, i, xi - h);
        down = nll(y, params);
        gsl_vector_set(y, i, xi);
        gsl_vector_set(g, i, (up - down) / (2.0 * h));
    }
    gsl_vector_free(y);
    thresholds(x, d->k, t);
    points(d, m, t, fp, tp);
    for (j = 1; j < d->k; j++) {
        double f, p, u = t[j - 1];
        h = 1e-6 * (1.0 + fabs(u));
        f = gsl_cdf_ugaussian_Q(u + h);
        p = d->model->tpf(m, u + h);
        up = cell(d, j - 1, fp[j - 1], tp[j - 1], f, p) + cell(d, j, f, p, fp[j + 1], tp[j + 1]);
        f = gsl_cdf_ugaussian_Q(u - h);
        p = d->model->tpf(m, u - h);
        down = cell(d, j - 1, fp[j - 1], tp[j - 1], f, p) + cell(d, j, f, p, fp[j + 1], tp[j + 1]);
        dt[j - 1] = (up - down) / (2.0 * h);
    }
    for (j = d->k - 2; j >= 0; j--) {
        sum += dt[j];
        gsl_vector_set(g, 2 + j, j == 0 ? sum : sum * (t[j] - t[j - 1]));
    }
}

static void nll_fdf(const gsl_vector *x, void *params, double *f, gsl_vector *g)
{
    *f = nll(x, params);
    nll_df(x, params, g);
}

int roc_fit(const rocmodel *model, int numCat, const double *fn, const double *fa,
            double m[2], double *cutoffs)
{
    fitdata d = { model, numCat, fn, fa };
    double nn = 0.0, na = 0.0, below = 0.0, area = 0.0, cum;
    int used = 0, j, iter, status, code = 0, lowN = -1, lowA = -1, highN = -1, highA = -1;
    gsl_multimin_function_fdf fun = { nll, nll_df, nll_fdf, numCat + 1, &d };
    gsl_multimin_fdfminimizer *s;
    gsl_vector *x;
    gsl_set_error_handler_off();
    if (numCat < 2 || numCat > 101) return 1;
    for (j = 0; j < numCat; j++) {
        nn += fn[j];
        na += fa[j];
        used += fn[j] + fa[j] > 0.0;
        if (fn[j] > 0.0) { highN = j; if (lowN < 0) lowN = j; }
        if (fa[j] > 0.0) { highA = j; if (lowA < 0) lowA = j; }
    }
    if (used < 2) return 1;
    if (nn <= 0.0 || na <= 0.0) return 2;
    for (j = 0; j < numCat; j++) {
        area += fa[j] * (below + 0.5 * fn[j]);
        below += fn[j];
    }
    model->start(roc_clamp(area / (nn * na), 0.01, 0.99), m);
    /* Start from the observed normal fractions above each threshold, kept increasing. */
    x = gsl_vector_alloc(numCat + 1);
    gsl_vector_set(x, 0, m[0]);
    gsl_vector_set(x, 1, m[1]);
    for (cum = nn, j = 1; j < numCat; j++) {
        double t, prev = j > 1 ? cutoffs[j - 2] : -HUGE_VAL;
        cum -= fn[j - 1];
        t = gsl_cdf_ugaussian_Qinv(roc_clamp(cum / nn, 0.5 / nn, 1.0 - 0.5 / nn));
        cutoffs[j - 1] = t > prev + 0.01 ? t : prev + 0.01;
        gsl_vector_set(x, 1 + j, j == 1 ? t : log(cutoffs[j - 1] - prev));
    }
    s = gsl_multimin_fdfminimizer_alloc(gsl_multimin_fdfminimizer_vector_bfgs2, fun.n);
    gsl_multimin_fdfminimizer_set(s, &fun, x, 0.1, 0.1);
    for (iter = 0, status = GSL_CONTINUE; status == GSL_CONTINUE && iter < 2000; iter++) {
        if (gsl_multimin_fdfminimizer_iterate(s)) break;
        status = gsl_multimin_test_gradient(s->gradient, 1e-5);
    }
    if (gsl_multimin_test_gradient(s->gradient, 1e-3) != GSL_SUCCESS) code = 6;
    if (highN < lowA || highA < lowN) code = 3;
    m[0] = gsl_vector_get(s->x, 0);
    m[1] = gsl_vector_get(s->x, 1);
    thresholds(s->x, numCat, cutoffs);
    gsl_multimin_fdfminimizer_free(s);
    gsl_vector_free(x);
    return code;
}

/* TPF at a given FPF. */
static double tpf_at(const rocmodel *model, const double m[2], double x)
{
    return x <= 0.0 ? 0.0 : x >= 1.0 ? 1.0 : model->tpf(m, gsl_cdf_ugaussian_Qinv(x));
}

/* FPF at a given TPF, by bisection on the threshold. */
static double fpf_at(const rocmodel *model, const double m[2], double y)
{
    double lo = -40.0, hi = 40.0, mid;
    int i;
    if (y <= 0.0) return 0.0;
    if (y >= 1.0) return 1.0;
    for (i = 0; i < 200 && hi - lo > 1e-13; i++) {
        mid = 0.5 * (lo + hi);
        if (model->tpf(m, mid) > y) lo = mid; else hi = mid;
    }
    return gsl_cdf_ugaussian_Q(0.5 * (lo + hi));
}

typedef struct { const rocmodel *model; const double *m; } curvedata;

static double integrand(double x, void *p)
{
    curvedata *c = p;
    return tpf_at(c->model, c->m, x);
}

/* Area under the curve for FPF from lo to hi. */
static double integral(const rocmodel *model, const double m[2], double lo, double hi)
{
    curvedata c = { model, m };
    gsl_function f = { integrand, &c };
    gsl_integration_workspace *w = gsl_integration_workspace_alloc(1000);
    double result = 0.0, err;
    if (hi > lo) gsl_integration_qags(&f, lo, hi, 1e-10, 1e-8, 1000, w, &result, &err);
    gsl_integration_workspace_free(w);
    return result;
}

double roc_partial_area(const rocmodel *model, const double m[2], int type, double lo, double hi)
{
    double xl, xh;
    gsl_set_error_handler_off();
    if (type == 0) return integral(model, m, lo, hi);
    /* Area under the curve where TPF is between lo and hi: the band's area less the part left of
       the curve, which by parts is xh hi - xl lo - integral of TPF over [xl, xh]. */
    xl = fpf_at(model, m, lo);
    xh = fpf_at(model, m, hi);
    return (hi - lo) - (xh * hi - xl * lo - integral(model, m, xl, xh));
}

void roc_results(const rocmodel *model, const double m[2], int numCat, const double *cutoffs,
                 double *area, double *sens, double *spec, double *curve, double *theor)
{
    int i;
    gsl_set_error_handler_off();
    *area = integral(model, m, 0.0, 1.0);
    if (*sens < 0.0 && *spec >= 0.0 && *spec <= 1.0)
        *sens = tpf_at(model, m, 1.0 - *spec);
    else if (*spec < 0.0 && *sens >= 0.0 && *sens <= 1.0)
        *spec = 1.0 - fpf_at(model, m, *sens);
    for (i = 0; i < 200; i++) {
        curve[2 * i] = i / 199.0;
        curve[2 * i + 1] = tpf_at(model, m, i / 199.0);
    }
    theor[0] = theor[1] = 1.0;
    for (i = 1; i < numCat; i++) {
        theor[2 * i] = gsl_cdf_ugaussian_Q(cutoffs[i - 1]);
        theor[2 * i + 1] = model->tpf(m, cutoffs[i - 1]);
    }
}
