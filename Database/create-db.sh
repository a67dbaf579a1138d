#!/bin/bash
# Makes a database file from SQL: every *.sql file of the folder (by default this one, the
# application database; Database/sqlserver for the SQL Server side) is applied in name order
# with the sqlite3 command-line tool.
#   Database/create-db.sh <file.mdb> [sqldir]
set -euo pipefail

if [ $# -lt 1 ] || [ $# -gt 2 ]; then
	echo "usage: $0 <file.mdb> [sqldir]" >&2
	exit 2
fi
db="$1"
dir="${2:-$(dirname "$0")}"

if [ -e "$db" ]; then
	echo "$db exists already" >&2
	exit 1
fi
if ! command -v sqlite3 >/dev/null; then
	echo "sqlite3 is missing (apt-get install sqlite3)" >&2
	exit 1
fi
files=$(find "$dir" -maxdepth 1 -name '*.sql' | LC_ALL=C sort)
if [ -z "$files" ]; then
	echo "no .sql files in $dir" >&2
	exit 1
fi

# One transaction; write-ahead logging lets the programs' several connections read while one
# writes.
if ! { echo "PRAGMA journal_mode=WAL;"; echo "BEGIN;"; for f in $files; do cat "$f"; echo; done; echo "COMMIT;"; } \
	| sqlite3 -bail "$db" >/dev/null; then
	rm -f "$db" "$db-wal" "$db-shm"
	exit 1
fi
