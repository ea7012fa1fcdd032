/* Stand-in for CBM190A.DLL (CBM_MRMC_), as JACKKNIFE calls it: the contaminated binormal model,
   where a fraction alpha of abnormal cases is shifted by mu (unit variance) and the rest rate like
   normal cases, so TPF = alpha Phi(mu - t) + (1 - alpha) Phi(-t) at FPF = Phi(-t), fitted by
   maximum likelihood to the normal (F) and abnormal (FP) frequencies of numCat categories,
   category 1 the most normal. Returns mu, alpha, the area, the numCat - 1 cutpoints t, sens at the
   given spec when sens is -1 (or spec at the given sens when spec is -1), 200 curve points and
   numCat theoretical points as (FPF, TPF) pairs, and a return code (rocfit.h). CategoryNames,
   NumThresholds, the case counts, AnyInside and iDebug are not needed. */
#include <math.h>
#include <gsl/gsl_cdf.h>
#include "rocfit.h"

/* m = (log mu, logit alpha). */
static double cbm(const double m[2], double t)
{
    double mu = exp(roc_clamp(m[0], -20.0, 5.0)), alpha = 1.0 / (1.0 + exp(-m[1]));
    return alpha * gsl_cdf_ugaussian_Q(t - mu) + (1.0 - alpha) * gsl_cdf_ugaussian_Q(t);
}

static void cbm_start(double area, double m[2])
{
    /* alpha = 0.8; area = alpha Phi(mu / sqrt 2) + (1 - alpha) / 2. */
    m[0] = log(M_SQRT2 * gsl_cdf_ugaussian_Pinv(roc_clamp((area - 0.1) / 0.8, 0.55, 0.999)));
    m[1] = log(4.0);
}

static const rocmodel model = { cbm, cbm_start };

void CBM_MRMC_(double *F, double *FP, int *names, int *numCat, int *numThresh, double *numNormal,
               double *numAbnormal, int *anyInside, double *mu, double *alpha, double *area,
               double *cutpoints, double *sens, double *spec, double *curve, double *theor,
               int *rc, int *idebug)
{
    double m[2];
    (void)names; (void)numThresh; (void)numNormal; (void)numAbnormal; (void)anyInside; (void)idebug;
    *rc = roc_fit(&model, *numCat, F, FP, m, cutpoints);
    if (*rc == 1 || *rc == 2) return;
    *mu = exp(roc_clamp(m[0], -20.0, 5.0));
    *alpha = 1.0 / (1.0 + exp(-m[1]));
    roc_results(&model, m, *numCat, cutpoints, area, sens, spec, curve, theor);
}
