#!/bin/bash
# Starts AutoReport for one window: ./start.sh META [ARGUMENT]
# META is a sample in stubs/server/site/meta (without .xml); ARGUMENT is the program's argument (default AutoReport).
set -e
cd "$(dirname "$0")"
META="$1"; ARG="${2:-AutoReport}"; PORT="${PORT:-8765}"
[ -f "stubs/server/site/meta/$META.xml" ] || { echo "usage: ./start.sh META [ARGUMENT]; META one of:"; ls stubs/server/site/meta | sed 's/\.xml$//'; exit 1; }
SITE=$(mktemp -d)
cp -r stubs/server/site/. "$SITE"
grep -rlI "127.0.0.1:8765" "$SITE" | xargs -r sed -i "s/127.0.0.1:8765/127.0.0.1:$PORT/g"
mono stubs/server/bin/Release/net48/Server.exe "$SITE" "$PORT" &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; rm -rf "$SITE"' EXIT
mkdir -p /mten
cp "$SITE/meta/$META.xml" /mten/metaXml.xml
sleep 1
RUN="env MONO_IOMAP=all mono src/bin/Release/net48/AutoReport.exe $ARG"
if [ -n "$DISPLAY" ]; then $RUN; else xvfb-run -a -s "-screen 0 1280x1024x24" $RUN; fi
