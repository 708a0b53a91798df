#!/bin/bash
# Stand-in for the Active Directory (ProxyLdap -> 006 BRIDATOLdap): starts a private slapd
# on 127.0.0.1:PORT (default 10389) with the AD-like schema and seed of this folder, plus an account
# for the user running it (the logged-in Windows user of an SSO). Idempotent: does nothing if running.
# Usage: bash stubs/Ldap/start.sh [PORT]   (needs Debian's slapd and ldap-utils)
set -e
PORT=${1:-10389}
STUB=$(cd "$(dirname "$0")" && pwd)
DIR=/tmp/bridato-ldap-$PORT
if [ -f "$DIR/slapd.pid" ] && kill -0 "$(cat "$DIR/slapd.pid")" 2>/dev/null; then
  echo "slapd already running on 127.0.0.1:$PORT (pid $(cat "$DIR/slapd.pid"))"; exit 0
fi
mkdir -p "$DIR/db"
sed -e "s#@DIR@#$DIR#g" -e "s#@STUB@#$STUB#g" "$STUB/slapd.conf.in" > "$DIR/slapd.conf"
printf 'dn:\ndefaultNamingContext: DC=bridato,DC=local\nschemaNamingContext: CN=Schema,CN=Configuration,DC=bridato,DC=local\n' > "$DIR/rootdse.ldif"
if [ ! -f "$DIR/db/data.mdb" ]; then
  U=$(id -un)
  { cat "$STUB/base.ldif"
    printf '\ndn: CN=%s,CN=Users,DC=bridato,DC=local\nobjectClass: user\ncn: %s\nsAMAccountName: %s\n' "$U" "$U" "$U"
    printf 'objectCategory: CN=Person,CN=Schema,CN=Configuration,DC=bridato,DC=local\n'
    printf 'distinguishedName: CN=%s,CN=Users,DC=bridato,DC=local\nuserAccountControl: 512\n' "$U"
    printf 'memberOf: CN=Collaborateurs,CN=Users,DC=bridato,DC=local\n'
  } | slapadd -q -f "$DIR/slapd.conf"
fi
slapd -f "$DIR/slapd.conf" -h "ldap://127.0.0.1:$PORT/"
for i in $(seq 1 50); do
  ldapsearch -x -H "ldap://127.0.0.1:$PORT" -b "" -s base >/dev/null 2>&1 && { echo "slapd started on 127.0.0.1:$PORT"; exit 0; }
  sleep 0.2
done
echo "slapd did not answer on 127.0.0.1:$PORT" >&2; exit 1
