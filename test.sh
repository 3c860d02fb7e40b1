#!/usr/bin/env bash
# Builds everything, serves a copy of the site with an empty App_Data at http://127.0.0.1:8090/
# and runs the tests against it; the site stops when the tests end.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q
site=$(mktemp -d)
cp -r src/. "$site"
rm -rf "$site/App_Data"
SITE_ROOT=$site PORT=8090 ./start.sh > "$site/start.log" 2>&1 &
trap 'kill $!; wait; rm -rf "$site"' EXIT
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8090/BookComplete.aspx && break; sleep 1; done
SITE_URL=http://127.0.0.1:8090/ dotnet test tests/Tests.csproj --no-build
