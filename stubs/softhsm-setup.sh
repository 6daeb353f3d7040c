#!/usr/bin/env bash
# Stand-in for the USB token and the smart card: SoftHSM2 tokens in a folder of their own, never the machine's.
# Usage: stubs/softhsm-setup.sh [FOLDER]   (default: .softhsm in the current folder; it is made anew)
#   FOLDER/valid/softhsm2.conf    token "Lanlefen": an RSA key pair and a self-signed certificate valid now, one CKA_ID
#   FOLDER/expired/softhsm2.conf  token "Expired": the same, with a certificate that expired in 2021
# Point SOFTHSM2_CONF at one of them; the user PIN of both is 1234, the SO PIN 5678.
set -eu
dir=$(realpath -m "${1:-.softhsm}")
module=/usr/lib/softhsm/libsofthsm2.so
rm -rf "$dir"

make_token() {
    local label=$1 folder=$dir/$2
    mkdir -p "$folder/tokens"
    printf 'directories.tokendir = %s\nobjectstore.backend = file\nlog.level = ERROR\n' "$folder/tokens" > "$folder/softhsm2.conf"
    export SOFTHSM2_CONF=$folder/softhsm2.conf
    softhsm2-util --init-token --free --label "$label" --so-pin 5678 --pin 1234 > /dev/null
    openssl genpkey -algorithm RSA -pkeyopt rsa_keygen_bits:2048 -out "$folder/key.pem" 2> /dev/null
    printf '[ca]\ndefault_ca = own\n[own]\ndatabase = %s\nnew_certs_dir = %s\nserial = %s\ndefault_md = sha256\npolicy = policy\n[policy]\ncommonName = supplied\n' \
        "$folder/index.txt" "$folder" "$folder/serial" > "$folder/ca.conf"
    touch "$folder/index.txt"
    openssl rand -hex 8 > "$folder/serial"
    openssl req -new -key "$folder/key.pem" -subj "/CN=$label Test Signer/O=Lanlefen Test" -out "$folder/req.pem"
    openssl ca -batch -selfsign -config "$folder/ca.conf" -keyfile "$folder/key.pem" -in "$folder/req.pem" \
        -out "$folder/cert.pem" -notext "${@:3}" 2> /dev/null
    openssl pkcs8 -topk8 -nocrypt -in "$folder/key.pem" -outform DER -out "$folder/key.der"
    openssl x509 -in "$folder/cert.pem" -outform DER -out "$folder/cert.der"
    for object in "privkey key.der" "cert cert.der"; do
        set -- $object
        pkcs11-tool --module "$module" --login --pin 1234 --write-object "$folder/$2" --type "$1" --id 01 \
            --label "$label" > /dev/null 2>&1
    done
}

make_token Lanlefen valid -days 365
make_token Expired expired -startdate 20200101000000Z -enddate 20210101000000Z
echo "$dir"
