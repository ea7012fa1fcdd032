/* Shared part of the curve-fit stand-ins (rscore.c, proproc.c, cbm.c): a two-parameter ROC
   model fitted by maximum likelihood to rating-category frequencies, and what the callers read
   from the fit. */
#ifndef ROCFIT_H
#define ROCFIT_H

/* A model: tpf gives the true-positive fraction at threshold t, where the false-positive fraction
   is 1 - Phi(t), for unconstrained parameters m (non-increasing in t); start gives m from the
   observed (trapezoidal) area. */
typedef struct {
    double (*tpf)(const double m[2], double t);
    void (*start)(double area, double m[2]);
} rocmodel;

/* Return codes: 0 fitted; 1 fewer than two categories hold cases; 2 no normal or no abnormal
   cases; 3 normal and abnormal ratings do not overlap, so the fit runs off to its limit (the
   values reached are returned); 6 the minimiser stopped before converging (values returned). */
int roc_fit(const rocmodel *model, int numCat, const double *freqNormal, const double *freqAbnormal,
            double m[2], double *cutoffs);

/* Fills area, the operating point (sens when sens < 0 and spec is in [0, 1], spec when spec < 0
   and sens is in [0, 1]), 200 curve points and numCat theoretical points as (FPF, TPF) pairs. */
void roc_results(const rocmodel *model, const double m[2], int numCat, const double *cutoffs,
                 double *area, double *sens, double *spec, double *curve, double *theor);

/* Partial area under the curve between FPF bounds (type 0) or TPF bounds (type 1). */
double roc_partial_area(const rocmodel *model, const double m[2], int type, double lo, double hi);

double roc_clamp(double x, double lo, double hi);

#endif
