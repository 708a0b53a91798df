#!/usr/bin/env python3
"""Stand-in for the JeFacture.com invoice API (016 BRIDATOMetierJeFacture, which calls these routes;
base URL = PARAMETRE JEFACTURE/URL_API). The invoices are the files of DIR, one folder per firm's
API key (LIAISON_EXTERNE JEFACTURE / SOCIETE / apiKey):
  DIR/<API key>/<SIREN>/<AP|AR>/<Archived|Transfer>/<name>      (AP purchases, AR sales)
 GET /comapi/invoice/{siren}/{AP|AR}/{Archived|Transfer}?fromdate=T -> 200 [{name, size, mtime, ctime}]
     of the files modified at or after T (Unix seconds; mtime, ctime in Unix seconds too)
 GET /comapi/invoice/download/{siren}/{AP|AR}/{Archived|Transfer}/{name} -> 200 the file | 404
 Every call needs X-API-KEY (a folder of DIR) and X-SOFTWARE-ID: 401 / 400 {code, message} otherwise.
Start: python3 stubs/JeFacture/jefacture.py --dir DIR [--port 8735]"""
import argparse, json, os, re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote_plus

ROUTE = re.compile(r"^/comapi/invoice/(download/)?(\d{9})/(AP|AR)/(Archived|Transfer)(?:/([^/]+))?$")

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8"):
        data = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def erreur(self, code, message):
        self.envoie(code, {"code": code, "message": message})

    def do_GET(self):
        u = urlsplit(self.path)
        m = ROUTE.match(u.path)
        cle = self.headers.get("X-API-KEY", "")
        if not m or bool(m.group(1)) != bool(m.group(5)):
            return self.erreur(404, "Route inconnue")
        if not cle or cle.startswith(".") or "/" in cle or not os.path.isdir(os.path.join(DIR, cle)):
            return self.erreur(401, "Clé API inconnue")
        if not self.headers.get("X-SOFTWARE-ID"):
            return self.erreur(400, "X-SOFTWARE-ID manquant")
        dossier = os.path.join(DIR, cle, m.group(2), m.group(3), m.group(4))
        if m.group(1):
            nom = unquote_plus(m.group(5))
            chemin = os.path.join(dossier, nom)
            if "/" in nom or nom in (".", "..") or not os.path.isfile(chemin):
                return self.erreur(404, "Facture inconnue : " + nom)
            return self.envoie(200, open(chemin, "rb").read(), "application/octet-stream")
        try:
            depuis = int(parse_qs(u.query).get("fromdate", ["0"])[0])
        except ValueError:
            return self.erreur(400, "fromdate invalide")
        factures = []
        for nom in sorted(os.listdir(dossier)) if os.path.isdir(dossier) else []:
            s = os.stat(os.path.join(dossier, nom))
            if int(s.st_mtime) >= depuis:
                factures.append({"name": nom, "size": s.st_size, "mtime": int(s.st_mtime), "ctime": int(s.st_ctime)})
        self.envoie(200, factures)

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8735); a.add_argument("--dir", required=True)
    o = a.parse_args()
    DIR = os.path.abspath(o.dir)
    print("JeFacture on 127.0.0.1:%d, invoices in %s" % (o.port, DIR), flush=True)
    ThreadingHTTPServer(("127.0.0.1", o.port), Handler).serve_forever()
