#!/usr/bin/env bash
# Makes a self-signed albert.p12 (password "password") in the folder given, in the legacy PKCS#12
# format that Mono reads. It stands in for the shop's own certificate, which isn't committed.
#   stubs/terminal/make-cert.sh FOLDER
set -e
tmp=$(mktemp -d)
openssl req -x509 -newkey rsa:2048 -nodes -keyout "$tmp/key.pem" -out "$tmp/cert.pem" -days 365 -subj "/CN=localhost" 2>/dev/null
openssl pkcs12 -export -legacy -in "$tmp/cert.pem" -inkey "$tmp/key.pem" -out "$1/albert.p12" -passout pass:password
rm -rf "$tmp"
