/* Stand-in for PROPR190.DLL (proproc_mrmc_), as JACKKNIFE calls it: the proper binormal ROC model
   with parameters d_a and c (binormal b = (1 - c) / (1 + c), a = d_a sqrt((1 + b^2) / 2)), whose
   cases are rated by their likelihood ratio, fitted by maximum likelihood to the normal and
   abnormal frequencies of num_categ categories, category 1 the most normal. Returns d_a, c, the
   area, the num_categ - 1 cutoffs (FPF = 1 - Phi(cutoff)), sens at the given spec when sens is -1
   (or spec at the given sens when spec is -1), 200 curve points and num_categ theoretical points as (FPF, TPF) pairs, the partial
   area between FPF (pa_type 0) or TPF (pa_type 1) bounds when 0 <= low < high <= 1, and ierror
   (the return codes in rocfit.h). The case counts and idebug are not needed. */
#include <math.h>
#include <gsl/gsl_cdf.h>
#include <gsl/gsl_randist.h>
#include "rocfit.h"

/* Probability that N(0, 1) is above r and, beyond the vertex, below s (outside, k > 0) or above s
   (inside, k < 0). */
static double region(double r, double s, int outside)
{
    return gsl_cdf_ugaussian_Q(r) + (outside ? gsl_cdf_ugaussian_P(s) : -gsl_cdf_ugaussian_Q(s));
}

/* m = (log d_a, atanh c); t is the threshold with FPF = 1 - Phi(t). Normal x ~ N(0, 1), abnormal
   x ~ N(a / b, 1 / b^2); the likelihood ratio is monotone in x + k x^2, whose level sets are pairs
   of points r, s = 2 x0 - r around the vertex x0 = -1 / (2k). For k > 0 a case is positive when
   x > r or x < s, for k < 0 when r < x < s. The normal fraction falls as r moves away from x0 (up
   for k > 0, down for k < 0), and reaches 1 - Phi(t) between r = t and x0 on one side; r is found
   by Newton's method kept inside a bracket. */
static double proper(const double m[2], double t)
{
    double da = exp(roc_clamp(m[0], -20.0, 5.0)), c = tanh(roc_clamp(m[1], -8.0, 8.0));
    double b = (1.0 - c) / (1.0 + c), a = da * sqrt((1.0 + b * b) / 2.0);
    double k = (1.0 - b * b) / (2.0 * a * b), p = gsl_cdf_ugaussian_Q(t), x0, lo, hi, q, step = 1.0;
    int i, out = k > 0.0;
    if (fabs(k) < 1e-12) return gsl_cdf_ugaussian_Q(b * t - a);
    x0 = -0.5 / k;
    lo = hi = out ? fmax(x0, t) : fmin(x0, t);
    for (i = 0; i < 200; i++, step *= 2.0) {
        if (out) q = hi += step; else q = lo -= step;
        if (out == (region(q, 2.0 * x0 - q, out) <= p)) break;
    }
    for (q = roc_clamp(t, lo, hi), i = 0; i < 100; i++) {
        double f = region(q, 2.0 * x0 - q, out) - p, next;
        if (f > 0.0) lo = q; else hi = q;
        next = q + f / (gsl_ran_ugaussian_pdf(q) + gsl_ran_ugaussian_pdf(2.0 * x0 - q));
        if (!(next > lo && next < hi)) next = 0.5 * (lo + hi);
        if (fabs(next - q) < 1e-12 * (1.0 + fabs(q))) break;
        q = next;
    }
    return region(b * q - a, b * (2.0 * x0 - q) - a, out);
}

static void proper_start(double area, double m[2])
{
    m[0] = log(roc_clamp(M_SQRT2 * gsl_cdf_ugaussian_Pinv(area), 0.05, 10.0));
    m[1] = 0.0;
}

static const rocmodel model = { proper, proper_start };

void proproc_mrmc_(double *numNormal, double *numAbnormal, int *numCat, double *F, double *FP,
                   int *idebug, double *d_a, double *c, double *auc, double *sens, double *spec,
                   double *cutoffs, double *curve, double *theor, int *pa_type, double *pa_low,
                   double *pa_high, double *partial_area, int *ierror)
{
    double m[2];
    (void)numNormal; (void)numAbnormal; (void)idebug;
    *ierror = roc_fit(&model, *numCat, F, FP, m, cutoffs);
    if (*ierror == 1 || *ierror == 2) return;
    *d_a = exp(roc_clamp(m[0], -20.0, 5.0));
    *c = tanh(roc_clamp(m[1], -8.0, 8.0));
    roc_results(&model, m, *numCat, cutoffs, auc, sens, spec, curve, theor);
    if ((*pa_type == 0 || *pa_type == 1) && 0.0 <= *pa_low && *pa_low < *pa_high && *pa_high <= 1.0)
        *partial_area = roc_partial_area(&model, m, *pa_type, *pa_low, *pa_high);
}
