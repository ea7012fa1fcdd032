/* Stand-in for DCDFLIB.dll (CDFCHI_, CDFT_, CDFF_), as Module.cs declares them for ComputeANOVA:
   every argument by pointer. which = 1 computes P (lower tail) and Q = 1 - P from the statistic
   and the degrees of freedom; which = 2 computes the statistic from P, Q and the degrees of
   freedom. status is 0 on success; -k when argument k is out of range (bound then holds the limit
   it broke), 3 when P + Q is not 1. The distributions come from GSL. */
#include <math.h>
#include <float.h>
#include <gsl/gsl_cdf.h>
#include <gsl/gsl_errno.h>

static int bad(int *status, double *bound, int code, double limit)
{
    *status = code;
    *bound = limit;
    return 1;
}

/* Checks which, P and Q, and the statistic's lower limit lo (used when which is 1). */
static int check(int which, double p, double q, double x, double lo, int *status, double *bound)
{
    if (which < 1) return bad(status, bound, -1, 1.0);
    if (which > 2) return bad(status, bound, -1, 2.0);
    if (which == 1) return x < lo ? bad(status, bound, -4, lo) : 0;
    if (p < 0.0 || p > 1.0) return bad(status, bound, -2, p < 0.0 ? 0.0 : 1.0);
    if (q <= 0.0 || q > 1.0) return bad(status, bound, -3, q <= 0.0 ? 0.0 : 1.0);
    if (fabs(p + q - 1.0) > 3.0 * DBL_EPSILON) return bad(status, bound, 3, p + q < 1.0 ? 0.0 : 1.0);
    return 0;
}

void CDFCHI_(int *which, double *p, double *q, double *x, double *df, int *status, double *bound)
{
    gsl_set_error_handler_off();
    *status = 0;
    if (check(*which, *p, *q, *x, 0.0, status, bound)) return;
    if (*df <= 0.0) { bad(status, bound, -5, 0.0); return; }
    if (*which == 1) {
        *p = gsl_cdf_chisq_P(*x, *df);
        *q = gsl_cdf_chisq_Q(*x, *df);
    } else {
        *x = *p <= 0.5 ? gsl_cdf_chisq_Pinv(*p, *df) : gsl_cdf_chisq_Qinv(*q, *df);
    }
}

void CDFT_(int *which, double *p, double *q, double *t, double *df, int *status, double *bound)
{
    gsl_set_error_handler_off();
    *status = 0;
    if (check(*which, *p, *q, *t, -HUGE_VAL, status, bound)) return;
    if (*df <= 0.0) { bad(status, bound, -5, 0.0); return; }
    if (*which == 1) {
        *p = gsl_cdf_tdist_P(*t, *df);
        *q = gsl_cdf_tdist_Q(*t, *df);
    } else {
        *t = *p <= 0.5 ? gsl_cdf_tdist_Pinv(*p, *df) : gsl_cdf_tdist_Qinv(*q, *df);
    }
}

void CDFF_(int *which, double *p, double *q, double *f, double *dfn, double *dfd, int *status, double *bound)
{
    gsl_set_error_handler_off();
    *status = 0;
    if (check(*which, *p, *q, *f, 0.0, status, bound)) return;
    if (*dfn <= 0.0) { bad(status, bound, -5, 0.0); return; }
    if (*dfd <= 0.0) { bad(status, bound, -6, 0.0); return; }
    if (*which == 1) {
        *p = gsl_cdf_fdist_P(*f, *dfn, *dfd);
        *q = gsl_cdf_fdist_Q(*f, *dfn, *dfd);
    } else {
        *f = *p <= 0.5 ? gsl_cdf_fdist_Pinv(*p, *dfn, *dfd) : gsl_cdf_fdist_Qinv(*q, *dfn, *dfd);
    }
}
