#!/bin/sh
# Builds the native stand-ins for the libraries Module.cs imports into stubs/lib. Each is named
# lib<name as imported>.so, one of the names Mono's DllImport probing tries (it keeps an upper-case
# .DLL), so with stubs/lib on LD_LIBRARY_PATH Mono finds them. Needs gcc and libgsl-dev.
set -e
cd "$(dirname "$0")"
mkdir -p lib
cc() { out=$1; shift; gcc -shared -fPIC -O2 -Wall -o "lib/$out" "$@" -lgsl -lgslcblas -lm; }
cc libDCDFLIB.dll.so dcdflib.c
cc libcategorizer.dll.so categorizer.c
cc libRSCR190A.DLL.so rscore.c rocfit.c
cc libPROPR190.DLL.so proproc.c rocfit.c
cc libCBM190A.DLL.so cbm.c rocfit.c
