#!/usr/bin/env bash
# Stand-in start: plays the accounting program that starts eCDFCompta for one dossier. It builds
# the SQLite files of every .sql (stubs/ and src/MDB/) into run/ (ignored), builds the program
# with the stand-in config, and starts it under Xvfb where there is no display.
# Usage: stubs/start.sh [idLangue 1|2|3] [idCategorie] [idType] [consolidation 0|1]
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
run=$top/run
rm -rf "$run"
mkdir -p "$run/db" "$run/mdb" "$run/temp" "$run/dest"
for f in "$top"/stubs/*.sql; do sqlite3 "$run/db/$(basename "$f" .sql).db" < "$f"; done
for f in "$top"/src/MDB/*.sql; do sqlite3 "$run/mdb/$(basename "$f" .sql).MDB" < "$f"; done
dotnet build "$top/src/eCDFCompta.csproj" -c Release -o "$run/bin" -v q --nologo
cp "$top/stubs/eCDFCompta.exe.config" "$run/bin/"
cmd=(mono "$run/bin/eCDFCompta.exe" DOS001 "${1:-1}" "$run/temp" "$run/dest" dbiSqlServer
     "Data Source=$run/db/ige-comm.db;FailIfMissing=True"
     "Data Source=$run/db/ige-data.db;FailIfMissing=True"
     "$run/mdb" "$run/mdb/Historique.MDB" "${2:-1}" "${3:-1}" "${4:-0}")
if [ -z "$DISPLAY" ]; then exec xvfb-run -a "${cmd[@]}"; else exec "${cmd[@]}"; fi
