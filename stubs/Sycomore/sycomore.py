#!/usr/bin/env python3
"""Stand-in for Cedricom's Sycomore bank-statement web service as 019 Cedricom's Sycomore class calls it
(base URL = what its constructor is given). The receptions are the files of DIR, one per reception:
  DIR/<subscription ref>/<file type code, e.g. RLV>/<IdReception>   (DateReception = its mtime, yyyyMMdd)
 POST /sycomore/api/authent  (X-Auth-Username, X-Auth-Password of an account given by --compte;
      X-Auth-Force-Deconnexion: true ends the user's other sessions)
      -> 200 {token, expiration: null} | 401 {status, error, message}
 GET  /sycomore/rest/comm/v1/abonnements/{ref}/fr/*/receptions?TypeFichier=T
      -> 200 <Receptions><Reception><IdReception/><Etat>DISPONIBLE</Etat><DateReception/></Reception>...
 GET  /sycomore/rest/comm/v1/abonnements/{ref}/fr/*/receptions/{id}/fichier -> 200 the file's bytes
 Both GETs need X-Auth-Token (a token of authent); errors are XML <Erreur><LibelleErreur>:
 401 invalid token, 404 unknown route or reception.
Start: python3 stubs/Sycomore/sycomore.py --dir DIR --compte USER:PASSWORD [--compte ...] [--port 8736]"""
import argparse, glob, json, os, re, secrets, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape

ROUTE = re.compile(r"^/sycomore/rest/comm/v1/abonnements/([^/]+)/fr/\*/receptions(?:/([^/]+)/fichier)?$")
jetons = {}

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_):
        data = corps if isinstance(corps, bytes) else corps.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def xml(self, code, corps):
        self.envoie(code, '<?xml version="1.0" encoding="UTF-8"?>' + corps, "application/xml; charset=utf-8")

    def erreur(self, code, libelle):
        self.xml(code, "<Erreur><LibelleErreur>%s</LibelleErreur></Erreur>" % escape(libelle))

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        if urlsplit(self.path).path != "/sycomore/api/authent":
            return self.erreur(404, "Route inconnue")
        user = self.headers.get("X-Auth-Username", "")
        if user not in COMPTES or COMPTES[user] != self.headers.get("X-Auth-Password"):
            return self.envoie(401, json.dumps({"status": 401, "error": "Unauthorized", "message": "Identifiant ou mot de passe incorrect"}), "application/json")
        if self.headers.get("X-Auth-Force-Deconnexion", "").lower() == "true":
            for j in [j for j, u in jetons.items() if u == user]:
                del jetons[j]
        jeton = secrets.token_hex(16)
        jetons[jeton] = user
        self.envoie(200, json.dumps({"token": jeton, "expiration": None}), "application/json")

    def do_GET(self):
        u = urlsplit(self.path)
        m = ROUTE.match(u.path)
        if not m:
            return self.erreur(404, "Route inconnue")
        if self.headers.get("X-Auth-Token") not in jetons:
            return self.erreur(401, "Jeton invalide")
        abonnement = m.group(1)
        if m.group(2):
            fichiers = glob.glob(os.path.join(glob.escape(DIR), glob.escape(abonnement), "*", glob.escape(m.group(2))))
            if not fichiers:
                return self.erreur(404, "Réception inconnue : " + m.group(2))
            return self.envoie(200, open(fichiers[0], "rb").read(), "application/octet-stream")
        dossier = os.path.join(DIR, abonnement, parse_qs(u.query).get("TypeFichier", [""])[0])
        recus = ""
        for nom in sorted(os.listdir(dossier)) if os.path.isdir(dossier) else []:
            date = time.strftime("%Y%m%d", time.localtime(os.stat(os.path.join(dossier, nom)).st_mtime))
            recus += "<Reception><IdReception>%s</IdReception><Etat>DISPONIBLE</Etat><DateReception>%s</DateReception></Reception>" % (escape(nom), date)
        self.xml(200, "<Receptions>%s</Receptions>" % recus)

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8736); a.add_argument("--dir", required=True)
    a.add_argument("--compte", action="append", default=[], help="USER:PASSWORD")
    o = a.parse_args()
    DIR = os.path.abspath(o.dir)
    COMPTES = dict(c.split(":", 1) for c in o.compte)
    print("Sycomore on 127.0.0.1:%d, receptions in %s" % (o.port, DIR), flush=True)
    ThreadingHTTPServer(("127.0.0.1", o.port), Handler).serve_forever()
