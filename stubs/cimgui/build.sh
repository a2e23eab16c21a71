#!/usr/bin/env bash
# Builds the cimgui stand-in as libcimgui.so into the folder given. GNU ld reads '@' in a symbol
# as a version, so the C file uses placeholder names that are renamed in the built file; with two
# symbols the sysv hash table has one bucket, so a lookup compares the names alone.
set -euo pipefail
out="$1"
mkdir -p "$out"
gcc -shared -fPIC -nostdlib -Wl,--hash-style=sysv -o "$out/libcimgui.so" "$(dirname "$0")/cimgui.c"
sed -i -e 's/XX0VkClearColorValueXXQEAAXAEBT0XXZ/??0VkClearColorValue@@QEAA@AEBT0@@Z/g' \
       -e 's/XX0VkClearValueXXQEAAXAEBT0XXZ/??0VkClearValue@@QEAA@AEBT0@@Z/g' "$out/libcimgui.so"
