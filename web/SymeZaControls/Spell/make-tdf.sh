#!/bin/sh
# Makes the spell dictionaries TDF/<language>.tdf (one word a line, UTF-8) from Debian's word
# lists (packages witalian and wamerican) when they are absent. The Italian list lacks the words
# of one letter; they are added.
set -e
TDF="$(cd "$(dirname "$0")" && pwd)/TDF"
mkdir -p "$TDF"
if [ ! -s "$TDF/it-IT.tdf" ]; then
    { cat /usr/share/dict/italian; printf 'a\ne\nè\ni\no\n'; } > "$TDF/it-IT.tdf"
fi
[ -s "$TDF/en-US.tdf" ] || cp /usr/share/dict/american-english "$TDF/en-US.tdf"
