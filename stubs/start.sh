#!/usr/bin/env bash
# Starts the replacement server (stubs/Server) and then a branded app on the stand-in phone
# (stubs/Device), with the proxy settings through which the app reaches the server.
# Usage: stubs/start.sh 001_EldeNo   (then type commands: screen, wait, quit ...)
set -e
cd "$(dirname "$0")/.."
port=18480
dotnet build stubs/Server/Server.csproj -v q -nologo >/dev/null
dotnet build stubs/Device/Device.csproj -v q -nologo >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --port $port > "${TMPDIR:-/tmp}/globalbooker-server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for i in $(seq 100); do
    [ -f /tmp/globalbooker-proxy/ca.pem ] && (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    sleep 0.2
done
unset SSL_CERT_DIR
HTTPS_PROXY=http://127.0.0.1:$port HTTP_PROXY=http://127.0.0.1:$port NO_PROXY=localhost,127.0.0.1 \
SSL_CERT_FILE=/tmp/globalbooker-proxy/ca.pem dotnet stubs/Device/bin/Debug/net10.0/Device.dll "$@"
echo "server log: ${TMPDIR:-/tmp}/globalbooker-server.log"
