#!/usr/bin/env python3
"""Stand-in for the firm's accounting web service (016 BRIDATOWebServiceCompta, used by
BRIDATOMetierComptabilite and BRIDATOMetierSuiviFactures): a SQL gateway to the firm's accounting
bases. Base URL http://<machine>:<port of WEB_PARAMETRE URL/IIXVINEX>/<CNX>/Comptabilite/ServiceBridatoProd.svc/
 GET  ServiceWindowsAccessible?CNX=&CAB=       -> {InfoServeur, Resultat: 1 if the firm's C_COMMUN exists}
 POST Existe?CNX=&UUID= {Db}                   -> {Resultat: 1|0}
 POST OuvrirConnexion?CNX=&UUID= {Db, Dbf, Erc} -> {typeMoteur: 1 (MySQL), typeMoteurStr, Msg: ""} | Msg if absent
 POST Select?CNX=&UUID= {Db, Rq, Tb, Ric}      -> {C: names, V: rows of strings, P: [{Dt, Dl, Fn, Sz, Rq}]}
 POST Insert?CNX=&UUID= {Db, Rq, Tb, Cai}      -> the auto-increment value
 POST Update|Delete?CNX=&UUID= {Db, Rq, Tb}    -> the number of rows changed
Db, Rq and Tb come AES-128-CBC encrypted with the web session's UUID (key = SHA-256(UUID)[:16], IV
ahead, base 64, as 006 BRIDATOCrypto); a request without a session is refused. The firm CNX's base N
is the local MariaDB base "<cnx>_<n>" (lower case); Rq runs there as sent (errors: HTTP 500, message).
Start: python3 stubs/ServiceCompta/service_compta.py [--port 8732] [--mariadb 127.0.0.1:3306 --user bridato --password bridato]"""
import argparse, base64, hashlib, json, re, socket, struct, subprocess
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

class ErreurSql(Exception): pass

class MariaDB:
    """Client of the MariaDB protocol (text queries, mysql_native_password), standard library only."""
    def __init__(s, base=None):
        s.so = socket.create_connection((A.hote, A.port_db)); s.seq = 0
        p = s.lit()
        i = p.index(b"\0", 1) + 5
        sel = p[i:i + 8]; i += 8 + 1 + 7
        lg = p[i]; i += 11
        sel += p[i:i + max(13, lg - 8) - 1]
        caps = 0x1 | 0x200 | 0x8000 | 0x80000 | (0x8 if base else 0)
        s.ecrit(struct.pack("<IIB23x", caps, 1 << 24, 45) + A.user.encode() + b"\0" + bytes([20]) + s.jeton(sel)
                + (base.encode() + b"\0" if base else b"") + b"mysql_native_password\0")
        p = s.lit()
        if p[0] == 0xFE:
            s.ecrit(s.jeton(p[p.index(b"\0", 1) + 1:][:20]))
            p = s.lit()
        s.verifie(p)

    def jeton(s, sel):
        h1 = hashlib.sha1(A.password.encode()).digest()
        h2 = hashlib.sha1(sel + hashlib.sha1(h1).digest()).digest()
        return bytes(a ^ b for a, b in zip(h1, h2))

    def lit(s):
        t = b""
        while len(t) < 4: t += s.so.recv(4 - len(t))
        n, s.seq = int.from_bytes(t[:3], "little"), t[3] + 1
        d = b""
        while len(d) < n: d += s.so.recv(n - len(d))
        return d

    def ecrit(s, d):
        s.so.sendall(len(d).to_bytes(3, "little") + bytes([s.seq & 0xFF]) + d); s.seq += 1

    def verifie(s, p):
        if p[0] == 0xFF: raise ErreurSql(p[9:].decode("utf-8", "replace"))
        return p

    @staticmethod
    def entier(p, i):
        c = p[i]
        if c < 0xFB: return c, i + 1
        n = {0xFC: 2, 0xFD: 3, 0xFE: 8}[c]
        return int.from_bytes(p[i + 1:i + 1 + n], "little"), i + 1 + n

    def texte(s, p, i):
        n, i = s.entier(p, i)
        return p[i:i + n], i + n

    def requete(s, sql):
        """(colonnes [(nom, type, longueur, flags)], lignes) or (None, (lignes changées, auto-incrément))."""
        s.seq = 0; s.ecrit(b"\x03" + sql.encode("utf-8"))
        p = s.verifie(s.lit())
        if p[0] == 0:
            n, i = s.entier(p, 1)
            return None, (n, s.entier(p, i)[0])
        nb, _ = s.entier(p, 0); cols = []
        for _ in range(nb):
            p, i = s.lit(), 0
            for _ in range(5): v, i = s.texte(p, i)
            nom = v.decode("utf-8"); _, i = s.texte(p, i)
            longueur, type_, flags = struct.unpack_from("<IBH", p, i + 3)
            cols.append((nom, type_, longueur, flags))
        s.lit(); lignes = []
        while True:
            p = s.verifie(s.lit())
            if p[0] == 0xFE and len(p) < 9: return cols, lignes
            ligne, i = [], 0
            for _ in cols:
                if p[i] == 0xFB: ligne.append(None); i += 1
                else: v, i = s.texte(p, i); ligne.append(v.decode("utf-8"))
            lignes.append(ligne)

def execute(base, sql):
    db = MariaDB(base)
    try: return db.requete(sql)
    finally: db.so.close()

def bases():
    return {l[0].lower() for l in execute(None, "SHOW DATABASES")[1]}

def dt(type_, longueur):
    if type_ == 1 and longueur == 1: return "BOOLEAN"
    return {1: "SMALLINT", 2: "SMALLINT", 13: "SMALLINT", 3: "INTEGER", 9: "INTEGER", 8: "BIGINT", 0: "DOUBLE", 246: "DOUBLE",
            4: "DOUBLE", 5: "DOUBLE", 10: "DATE", 7: "DATETIME", 12: "DATETIME"}.get(type_, "VARCHAR")

def valeur(v, d):
    if v is None: return "null"
    if d in ("DATE", "DATETIME"):
        if v.startswith("0000-00-00"): return "0"
        j = v[8:10] + "/" + v[5:7] + "/" + v[:4]
        return j if len(v) < 19 or v[11:19] == "00:00:00" else j + " " + v[11:19]
    return v

def decrypte(texte, uuid):
    d = base64.b64decode(texte)
    r = subprocess.run(["openssl", "enc", "-d", "-aes-128-cbc", "-K", hashlib.sha256(uuid.encode()).digest()[:16].hex(),
                        "-iv", d[:16].hex()], input=d[16:], capture_output=True)
    if r.returncode: raise ValueError("chiffrement invalide pour la session")
    return r.stdout.decode("utf-8")

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps):
        data = (corps if isinstance(corps, str) else json.dumps(corps, ensure_ascii=False)).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8" if code == 200 else "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def traite(self):
        u = urlsplit(self.path)
        m = re.fullmatch(r"/([^/]+)/Comptabilite/ServiceBridatoProd\.svc/(\w+)", u.path)
        if not m: return self.envoie(404, "Route inconnue")
        cnx, op = m.group(1).lower(), m.group(2)
        q = {k: v[0] for k, v in parse_qs(u.query).items()}
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        try:
            if op == "ServiceWindowsAccessible":
                return self.envoie(200, {"InfoServeur": execute(None, "SELECT VERSION()")[1][0][0], "Resultat": int(cnx + "_c_commun" in bases())})
            if not q.get("UUID"): return self.envoie(401, "Session web absente")
            d = json.loads(corps or b"{}")
            base = cnx + "_" + decrypte(d["Db"], q["UUID"]).lower()
            if op == "Existe": return self.envoie(200, {"Resultat": int(base in bases())})
            if op == "OuvrirConnexion":
                if base in bases(): return self.envoie(200, {"typeMoteur": 1, "typeMoteurStr": "MySQL", "Msg": ""})
                return self.envoie(200, {"typeMoteur": 0, "typeMoteurStr": "Aucun", "Msg": "La base " + base + " est introuvable"})
            if op not in ("Select", "Insert", "Update", "Delete"): return self.envoie(404, "Route inconnue")
            cols, res = execute(base, decrypte(d["Rq"], q["UUID"]))
            if op != "Select": return self.envoie(200, res[1] if op == "Insert" else res[0])
            types = [dt(c[1], c[2]) for c in cols or []]
            self.envoie(200, {"C": [c[0] for c in cols or []], "V": [[valeur(v, types[i]) for i, v in enumerate(l)] for l in (res if cols else [])],
                              "P": [{"Dt": types[i], "Dl": c[0], "Fn": c[0], "Sz": c[2], "Rq": bool(c[3] & 1)} for i, c in enumerate(cols or [])]})
        except ErreurSql as e:
            self.envoie(500, str(e))
        except (ValueError, KeyError) as e:
            self.envoie(400, "Requête invalide : " + str(e))

    def do_GET(self): self.traite()
    def do_POST(self): self.traite()

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8732)
    a.add_argument("--mariadb", default="127.0.0.1:3306"); a.add_argument("--user", default="bridato"); a.add_argument("--password", default="bridato")
    A = a.parse_args(); A.hote, A.port_db = A.mariadb.split(":")[0], int(A.mariadb.split(":")[1])
    print("Service compta on 127.0.0.1:%d" % A.port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", A.port), Handler).serve_forever()
