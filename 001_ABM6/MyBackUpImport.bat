#!/bin/sh
# MyBackUpImport.bat: restores a company backup written by the tool bar's BackUp into its database
# on this machine. The restore screen (Utilites > Restore Data) runs it with: database user, server,
# database (the company code), database path, backup ini, company folder, backup sql, report images
# folder, password. The paths come with Windows backslashes.
cd "$(dirname "$0")" || exit 1
ini=$(printf '%s' "$5" | tr '\\' '/'); dir=$(printf '%s' "$6" | tr '\\' '/'); sql=$(printf '%s' "$7" | tr '\\' '/')
export MYSQL_PWD="$9"
mysql -h "$2" -u "$1" -e "CREATE DATABASE IF NOT EXISTS \`$3\`" < /dev/null || exit 1
mysql --binary-mode -h "$2" -u "$1" "$3" < "$sql" || exit 1
mkdir -p "$dir" && cp "$ini" "$dir/$3.ini" && cp "$sql" "$dir/$3.sql"
