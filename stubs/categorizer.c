/* Stand-in for categorizer.dll (Categorize_), as CategorizeContinuousData calls it: data holds
   numCases continuous scores, the first numNormal of them from normal cases and the rest from
   abnormal ones; flag 0 means larger scores are more abnormal, 1 means smaller ones are. Every
   case gets a category 1..numCategories (written as a double into cat, in case order), from most
   normal to most abnormal. Going through the distinct scores in that order, a new category starts
   wherever the truth state changes (a score shared by normal and abnormal cases is a state of its
   own); tied scores share a category. Beyond maxCategories, the two neighbouring categories with
   the fewest cases together are merged until maxCategories remain. */
#include <stdlib.h>
#include <string.h>

typedef struct { double v; int i; } item;

static int by_value(const void *a, const void *b)
{
    double x = ((const item *)a)->v, y = ((const item *)b)->v;
    return x < y ? -1 : x > y;
}

void Categorize_(double *data, int *flag, int *numCases, int *numNormal, int *numAbnormal,
                 int *maxCategories, int *idebug, int *numCategories, double *cat)
{
    int n = *numCases, k = 0, g, j, state = 0, prev = 0, best;
    item *s;
    int *first, *count;
    (void)numAbnormal; (void)idebug;
    *numCategories = 0;
    if (n <= 0) return;
    s = malloc(n * sizeof *s);
    first = malloc((n + 1) * sizeof *first); /* first sorted position of each category */
    count = malloc(n * sizeof *count);
    for (j = 0; j < n; j++) {
        s[j].v = *flag == 1 ? -data[j] : data[j];
        s[j].i = j;
    }
    qsort(s, n, sizeof *s, by_value);
    for (g = 0; g < n; g = j) {
        state = 0;
        for (j = g; j < n && s[j].v == s[g].v; j++)
            state |= s[j].i < *numNormal ? 1 : 2;
        if (k == 0 || state != prev || state == 3) {
            first[k] = g;
            count[k++] = 0;
        }
        count[k - 1] += j - g;
        prev = state;
    }
    first[k] = n;
    while (k > *maxCategories && k > 1) {
        for (best = 0, j = 1; j < k - 1; j++)
            if (count[j] + count[j + 1] < count[best] + count[best + 1]) best = j;
        count[best] += count[best + 1];
        memmove(count + best + 1, count + best + 2, (k - best - 2) * sizeof *count);
        memmove(first + best + 1, first + best + 2, (k - best - 1) * sizeof *first);
        k--;
    }
    for (g = 0; g < k; g++)
        for (j = first[g]; j < first[g + 1]; j++)
            cat[s[j].i] = g + 1;
    *numCategories = k;
    free(s); free(first); free(count);
}
