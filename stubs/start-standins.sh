#!/bin/bash
# Starts the stand-ins the tests and the program need, each only if it is not running yet.
# Runtime files go to $VALREZA_STANDINS (default /tmp/valreza-standins).
cd "$(dirname "$0")"
stubs=$(pwd)
run=${VALREZA_STANDINS:-/tmp/valreza-standins}
mkdir -p "$run"

listening() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }

wait_for() {
    for _ in $(seq 1 50); do listening "$1" && return 0; sleep 0.2; done
    echo "stand-in on port $1 did not start" >&2; return 1
}

# SQL Server stand-in on 1433, sa password from VALREZA_SQL_SA_PASSWORD
if ! listening 1433; then
    (cd "$run" && exec mono "$stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe" --port 1433 \
        --sa-password "${VALREZA_SQL_SA_PASSWORD:-Valreza!Sa1}" --state "$run/sqlserver-state.json" \
        --data "$run/sqlserver-data") > "$run/sqlserver.log" 2>&1 < /dev/null &
    wait_for 1433 || exit 1
fi

# the package folder and the FTP server (vsftpd) on 21
if [ ! -d "$run/ftp/Versionen" ]; then
    rm -rf "$run/ftp" && mkdir -p "$run/ftp"
    Product/build-packages.sh "$run/ftp" || exit 1
    mkdir -p "$run/ftp/3rd Tools" && cp SevenZip/bin/Debug/net48/7za.exe "$run/ftp/3rd Tools/"
    chmod -R a+rX,go-w "$run/ftp"
fi
if ! listening 21; then
    mkdir -p "$run/vsftpd-empty"
    sed "s#@RUN@#$run#g" Ftp/vsftpd.conf > "$run/vsftpd.conf"
    /usr/sbin/vsftpd "$run/vsftpd.conf" > "$run/vsftpd.out" 2>&1 < /dev/null &
    wait_for 21 || exit 1
fi

# the download API stand-in on 8089, serving the same package folder
if ! listening 8089; then
    (exec mono "$stubs/DownloadApi/bin/Debug/net48/DownloadApiStandIn.exe" --port 8089 --root "$run/ftp") \
        > "$run/downloadapi.log" 2>&1 < /dev/null &
    wait_for 8089 || exit 1
fi
