#!/usr/bin/env bash
# Starts the IoT platform stand-in (stubs/IotPlatform) in the background and prints its process id
# once it listens: HTTP on port 18080 (the program's http_proxy), amqps on localhost:5671. It accepts
# the key pair standin-key / standin-secret. Its localhost certificate is made once, under a subject of
# its own: cert-sync --user, run at every start so that Mono trusts it, files certificates by subject and
# drops the ones it had, which would drop a new certificate under an old subject.
set -euo pipefail
cd "$(dirname "$0")"
if [ ! -f cert/localhost.pfx ]; then
  mkdir -p cert
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/OU=$(openssl rand -hex 8)" -addext subjectAltName=DNS:localhost \
    -keyout cert/localhost.key -out cert/localhost.crt 2>/dev/null
  openssl pkcs12 -export -in cert/localhost.crt -inkey cert/localhost.key -out cert/localhost.pfx -passout pass: \
    -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
fi
cert-sync --user cert/localhost.crt >/dev/null
mono IotPlatform/bin/Debug/net48/IotPlatform.exe 18080 cert/localhost.pfx standin-key:standin-secret >platform.log 2>&1 &
pid=$!
for _ in $(seq 100); do
  if (echo >/dev/tcp/127.0.0.1/18080 && echo >/dev/tcp/127.0.0.1/5671) 2>/dev/null; then
    echo $pid
    exit 0
  fi
  sleep 0.2
done
echo "the IoT platform stand-in did not start; see stubs/platform.log" >&2
kill $pid
exit 1
