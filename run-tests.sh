#!/usr/bin/env bash
# Installs what the build, the start and the tests need (Debian packages), builds everything and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-complete xvfb xauth xdg-utils wkhtmltopdf p7zip-full poppler-utils dovecot-imapd python3 fonts-lohit-deva"
missing=""
for p in $packages; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

export MONO_IOMAP=all
dotnet build src/RenbeRel.csproj -nologo -v q
xvfb-run -a dotnet test tests/RenbeRel.Tests.csproj -nologo
