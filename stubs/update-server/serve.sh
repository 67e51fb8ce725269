#!/usr/bin/env bash
# Stand-in for the update server: serves www/ over HTTPS on 127.0.0.1:443 as app.example, with a self-signed
# certificate that Mono is told to trust. Run as root: bash stubs/update-server/serve.sh
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
state="${TMPDIR:-/tmp}/sa2633-update-server"
mkdir -p "$state"
if [ ! -f "$state/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=app.example -addext subjectAltName=DNS:app.example \
    -keyout "$state/key.pem" -out "$state/cert.pem" 2>/dev/null
fi
cert-sync --user "$state/cert.pem" >/dev/null
grep -q '[[:space:]]app\.example' /etc/hosts || echo '127.0.0.1 app.example' >> /etc/hosts
mcs -nologo -r:System.Windows.Forms -out:"$here/www/appli_pc/SA2633APP/SA2633Setup.exe" "$here/setup/Setup.cs"
cd "$here/www"
exec python3 -c '
import http.server, ssl, sys
server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), http.server.SimpleHTTPRequestHandler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(sys.argv[1], sys.argv[2])
server.socket = context.wrap_socket(server.socket, server_side=True)
print("update server stand-in on https://app.example (127.0.0.1:443)", flush=True)
server.serve_forever()
' "$state/cert.pem" "$state/key.pem"
