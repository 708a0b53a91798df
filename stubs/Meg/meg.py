#!/usr/bin/env python3
"""Stand-in for the HR web service (proxymeg -> 016 BRIDATOMetierMeg, which calls these routes).
Base URL = SOC_MEG_URLSERVICE of the connected collaborator's firm, account = SOC_MEG_IDENTIFIANTSITE /
SOC_MEG_PASSWORD; site accounts are the service's own (comptes.json).
 POST /api/authentification {identifiantSite, motDePasse} -> 200 {jeton} | 401 {erreur}
 GET  /api/entreprises?siret=S            -> [entreprise...] of the account (isEntrepriseExiste)
 GET  /api/entreprises/{id}               -> entreprise | 404 (the file's linked company still there?)
 POST /api/entreprises {raisonSociale, siret, adresse, codePostal, ville} -> 201 entreprise (id > 0)
 PUT  /api/entreprises/{id} {...}         -> 200 entreprise                 (creeModifEntreprise)
 GET  /api/entreprises/{id}/sites         -> [{id, nom, siret}]             (getSites; the head office
      is made with the company; POST /api/entreprises/{id}/sites {nom, siret} adds one)
 POST /api/sso {email}                    -> {url} of a sign-in page (getUrlSso); that page
      (GET /sso/{ticket}) is a sign-in and refuses every one (401).
 /api/entreprises*, /api/sso need "Authorization: Bearer <jeton>" (401 otherwise).
Start: python3 stubs/Meg/meg.py [--port 8725]"""
import argparse, json, os, re, secrets, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

ICI = os.path.dirname(os.path.abspath(__file__))
COMPTES = {c["identifiantSite"]: c for c in json.load(open(os.path.join(ICI, "comptes.json"), encoding="utf-8"))}
jetons, entreprises, verrou = {}, {}, threading.Lock()
CHAMPS = ("raisonSociale", "siret", "adresse", "codePostal", "ville")

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8"):
        data = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def site(self):
        a = self.headers.get("Authorization", "")
        return jetons.get(a[7:]) if a.startswith("Bearer ") else None

    def entreprise(self, site, ident):
        e = entreprises.get(int(ident))
        return e if e and e["site"] == site else None

    def vue(self, e):
        return {k: v for k, v in e.items() if k not in ("site", "sites")}

    def traite(self, verbe):
        u = urlsplit(self.path)
        p = u.path.rstrip("/")
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        try:
            d = json.loads(corps or b"{}")
        except ValueError:
            return self.envoie(400, {"erreur": "JSON invalide"})
        if p.startswith("/sso/"):
            return self.envoie(401, "<html><body>Connexion refusée</body></html>".encode("utf-8"), "text/html; charset=utf-8")
        if verbe == "POST" and p == "/api/authentification":
            c = COMPTES.get(d.get("identifiantSite"))
            if not c or c["motDePasse"] != d.get("motDePasse"):
                return self.envoie(401, {"erreur": "Identifiant de site ou mot de passe incorrect"})
            j = secrets.token_hex(16)
            with verrou:
                jetons[j] = c["identifiantSite"]
            return self.envoie(200, {"jeton": j})
        site = self.site()
        if not site:
            return self.envoie(401, {"erreur": "Authentification requise"})
        with verrou:
            if verbe == "POST" and p == "/api/sso":
                if not d.get("email"):
                    return self.envoie(400, {"erreur": "email obligatoire"})
                return self.envoie(200, {"url": "http://%s/sso/%s" % (self.headers.get("Host"), secrets.token_urlsafe(16))})
            if verbe == "GET" and p == "/api/entreprises":
                siret = parse_qs(u.query).get("siret", [None])[0]
                return self.envoie(200, [self.vue(e) for e in entreprises.values() if e["site"] == site and siret in (None, e["siret"])])
            m = re.fullmatch(r"/api/entreprises/(\d+)(/sites)?", p)
            if verbe == "POST" and p == "/api/entreprises":
                if not d.get("raisonSociale") or not d.get("siret"):
                    return self.envoie(400, {"erreur": "raisonSociale et siret obligatoires"})
                if any(e["site"] == site and e["siret"] == d["siret"] for e in entreprises.values()):
                    return self.envoie(409, {"erreur": "Entreprise déjà existante pour ce siret"})
                ident = len(entreprises) + 1
                e = dict({k: d.get(k, "") for k in CHAMPS}, id=ident, site=site)
                e["sites"] = [{"id": ident * 100 + 1, "nom": d["raisonSociale"], "siret": d["siret"]}]
                entreprises[ident] = e
                return self.envoie(201, self.vue(e))
            e = self.entreprise(site, m.group(1)) if m else None
            if m and not e:
                return self.envoie(404, {"erreur": "Entreprise inconnue"})
            if m and not m.group(2) and verbe == "GET":
                return self.envoie(200, self.vue(e))
            if m and not m.group(2) and verbe == "PUT":
                e.update({k: d[k] for k in CHAMPS if k in d})
                e["sites"][0].update(nom=e["raisonSociale"], siret=e["siret"])
                return self.envoie(200, self.vue(e))
            if m and m.group(2) and verbe == "GET":
                return self.envoie(200, e["sites"])
            if m and m.group(2) and verbe == "POST":
                if not d.get("nom"):
                    return self.envoie(400, {"erreur": "nom obligatoire"})
                s = {"id": e["id"] * 100 + len(e["sites"]) + 1, "nom": d["nom"], "siret": d.get("siret", "")}
                e["sites"].append(s)
                return self.envoie(201, s)
        self.envoie(404, {"erreur": "Route inconnue"})

    def do_GET(self): self.traite("GET")
    def do_POST(self): self.traite("POST")
    def do_PUT(self): self.traite("PUT")

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8725)
    port = a.parse_args().port
    print("MEG on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
