/* Stand-in for RSCR190A.DLL (RSCORE_MRMC_), as JACKKNIFE calls it: the binormal ROC model
   TPF = Phi(A + B Phi^-1(FPF)) fitted by maximum likelihood to the normal (F) and abnormal (FP)
   frequencies of numCat categories, category 1 the most normal. Returns A, B, the area, the
   numCat - 1 cutpoints (FPF = 1 - Phi(cutpoint)), sens at the given spec when sens is -1 (or spec
   at the given sens when spec is -1), 200 curve points and numCat theoretical points as (FPF, TPF)
   pairs, and a return code (rocfit.h). CategoryNames, NumThresholds, the case counts and iDebug
   are not needed. */
#include <math.h>
#include <gsl/gsl_cdf.h>
#include "rocfit.h"

/* m = (A, log B). */
static double binormal(const double m[2], double t)
{
    return gsl_cdf_ugaussian_Q(exp(roc_clamp(m[1], -20.0, 20.0)) * t - m[0]);
}

static void binormal_start(double area, double m[2])
{
    m[0] = M_SQRT2 * gsl_cdf_ugaussian_Pinv(area);
    m[1] = 0.0;
}

static const rocmodel model = { binormal, binormal_start };

void RSCORE_MRMC_(double *F, double *FP, int *names, int *numCat, int *numThresh, double *numNormal,
                  double *numAbnormal, double *A, double *B, double *area, double *cutpoints,
                  double *sens, double *spec, double *curve, double *theor, int *rc, int *idebug)
{
    double m[2];
    (void)names; (void)numThresh; (void)numNormal; (void)numAbnormal; (void)idebug;
    *rc = roc_fit(&model, *numCat, F, FP, m, cutpoints);
    if (*rc == 1 || *rc == 2) return;
    *A = m[0];
    *B = exp(roc_clamp(m[1], -20.0, 20.0));
    roc_results(&model, m, *numCat, cutpoints, area, sens, spec, curve, theor);
}
