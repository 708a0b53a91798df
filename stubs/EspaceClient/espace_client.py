#!/usr/bin/env python3
"""Stand-in for the client-space web API (espace client):
- ProxyEspaceClient (miseaJourEspaceClient -> cnx.majInfoDiaEspaceClient) pushes the licence/version
  rubriques; it takes both forms the code sends and keeps each push as received (the payload is
  encrypted by the client: stored, not read):
   POST /BRIDATOInformationClient/BRIDATOInformationClientService.svc/addInfoClient  {"strJsonCrypte": "..."}
        (006 BRIDATOInformationClient; base URL from env BRIDATO_URL_INFOCLIENT)
   POST /EspaceClient/v1/infos-clients   text/plain encrypted JSON (016 BRIDATOMetierInfosClients;
        base URL = PARAMETRE ESPACE_CLIENT/URL)
   GET  the same paths: the pushes received so far, as a JSON list {date, contentType, body}.
- 016 BRIDATOMetierVersion (base URL = PARAMETRE ESPACE_CLIENT/URL_API), used by 023 MiseAJourPaie:
   POST /v1/espace-client/dossiers {identifiant, mdp (AES128 of the contract number)}: the client's
        folders [{Id}], [] for unknown credentials
   POST /v1/espace-client/programmes/derniere-version {adrId, numeroContrat, idProgramme}: the latest
        version found in <--versions>/<idProgramme>/<version>.zip, for a known folder (and its contract)
   GET  /telechargements/<idProgramme>/<version>.zip: that archive
- 016 BRIDATOMetierEspaceClients (base URL = PARAMETRE ESPACE_CLIENT/URL + /EspaceClient/):
   GET  /EspaceClient/v1/licences?AdrId=N: the licences kept for folder N
   POST /EspaceClient/v1/facturations/commande-jetons-auto: checks the client and contract, keeps the
        order and answers it unpaid ("payee": false)
- Set up by the tests (no answer exists before): POST /admin/clients {identifiant, mdp, dossiers: [ids]},
  POST /admin/licences {AdrId, Numero, ...}, POST /admin/commandes/<id>/payee.
Start: python3 stubs/EspaceClient/espace_client.py [--port 8723] [--versions FOLDER]"""
import argparse, base64, hashlib, json, os, subprocess, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

ROUTES = ("/BRIDATOInformationClient/BRIDATOInformationClientService.svc/addInfoClient", "/EspaceClient/v1/infos-clients")
recus = {r: [] for r in ROUTES}
clients, licences, commandes = [], [], []
verrou = threading.Lock()
versions = None

def decrypte(mdp):
    """Le mot de passe arrive chiffré comme BRIDATOCrypto AES128 (clé SHA-256 de "BRIDATO", IV en tête) ; en clair si ce n'est pas le cas."""
    try:
        octets = base64.b64decode(mdp, validate=True)
        r = subprocess.run(["openssl", "enc", "-d", "-aes-128-cbc", "-K", hashlib.sha256(b"BRIDATO").hexdigest()[:32],
                            "-iv", octets[:16].hex()], input=octets[16:], capture_output=True)
        return r.stdout.decode("utf-8") if r.returncode == 0 and len(octets) > 16 else mdp
    except Exception:
        return mdp

def client_du_dossier(adr_id):
    return next((c for c in clients if adr_id in c["dossiers"]), None)

def version(nom):
    return tuple(int(x) for x in nom.split("."))

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, obj, data=None, type_="application/json; charset=utf-8"):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8") if data is None else data
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        u = urlsplit(self.path)
        p = u.path.rstrip("/")
        if p in ROUTES:
            with verrou:
                return self.envoie(200, recus[p])
        if p == "/EspaceClient/v1/licences":
            adr = parse_qs(u.query).get("AdrId", [""])[0]
            with verrou:
                return self.envoie(200, [l for l in licences if str(l.get("AdrId")) == adr])
        morceaux = p.split("/")
        if versions and len(morceaux) == 4 and morceaux[1] == "telechargements" and ".." not in morceaux:
            chemin = os.path.join(versions, morceaux[2], morceaux[3])
            if os.path.isfile(chemin):
                with open(chemin, "rb") as f:
                    return self.envoie(200, None, f.read(), "application/zip")
        self.envoie(404, {"error": "Unknown path"})

    def lit_corps(self):
        if self.headers.get("Transfer-Encoding", "").lower() != "chunked":  # JsonContent part en morceaux
            return self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        corps = b""
        while True:
            n = int(self.rfile.readline().split(b";")[0], 16)
            corps += self.rfile.read(n)
            self.rfile.readline()
            if n == 0:
                return corps

    def do_POST(self):
        corps = self.lit_corps().decode("utf-8", "replace")
        p = urlsplit(self.path).path.rstrip("/")
        if p in ROUTES:
            if p == ROUTES[0]:
                try:
                    corps = json.loads(corps)["strJsonCrypte"]
                except Exception:
                    return self.envoie(400, {"error": "strJsonCrypte attendu"})
            if not corps:
                return self.envoie(400, {"error": "corps vide"})
            with verrou:
                recus[p].append({"date": datetime.now().isoformat(timespec="seconds"),
                                 "contentType": self.headers.get("Content-Type", ""), "body": corps})
            return self.envoie(200, True)
        try:
            d = json.loads(corps or "{}")
        except ValueError:
            return self.envoie(400, {"error": "JSON attendu"})
        with verrou:
            if p == "/admin/clients":
                clients.append({"identifiant": d["identifiant"], "mdp": d["mdp"], "dossiers": [int(i) for i in d["dossiers"]]})
                return self.envoie(200, True)
            if p == "/admin/licences":
                licences.append(d)
                return self.envoie(200, True)
            if p.startswith("/admin/commandes/") and p.endswith("/payee"):
                cmd = next((c for c in commandes if str(c["id"]) == p.split("/")[3]), None)
                if cmd is None:
                    return self.envoie(404, {"error": "commande inconnue"})
                cmd["payee"] = True
                return self.envoie(200, cmd)
            if p == "/v1/espace-client/dossiers":
                mdp = decrypte(d.get("mdp") or "")
                c = next((c for c in clients if c["identifiant"] == d.get("identifiant") and c["mdp"] == mdp), None)
                return self.envoie(200, [{"Id": i} for i in (c["dossiers"] if c else [])])
            if p == "/v1/espace-client/programmes/derniere-version":
                c = client_du_dossier(d.get("adrId"))
                if c is None or d.get("numeroContrat") not in (None, c["mdp"]):
                    return self.envoie(403, {"error": "dossier ou contrat inconnu"})
                dossier = os.path.join(versions or "", str(d.get("idProgramme")))
                noms = [f[:-4] for f in os.listdir(dossier) if f.endswith(".zip")] if versions and os.path.isdir(dossier) else []
                if not noms:
                    return self.envoie(404, {"error": "aucune version"})
                v = max(noms, key=version)
                date = datetime.fromtimestamp(os.path.getmtime(os.path.join(dossier, v + ".zip"))).strftime("%Y%m%d")
                return self.envoie(200, {"idProgramme": d["idProgramme"], "version": v, "date": date,
                                         "lienTelechargement": "http://%s/telechargements/%s/%s.zip" % (self.headers["Host"], d["idProgramme"], v)})
            if p == "/EspaceClient/v1/facturations/commande-jetons-auto":
                champs = ("codeClient", "motDePasse", "nomServeur", "nomBase", "uuidBase")
                if any(not d.get(k) for k in champs) or not isinstance(d.get("nbJetons"), int) or d["nbJetons"] < 0:
                    return self.envoie(400, {"code": 203, "message": "Paramètres incorrects ou vides"})
                c = client_du_dossier(d.get("adrId"))
                if c is None or c["identifiant"] != d["codeClient"] or c["mdp"] != d["motDePasse"]:
                    return self.envoie(400, {"code": 200, "message": "Le client n'est pas en contrat"})
                cmd = {k: v for k, v in d.items() if k != "motDePasse"}
                cmd.update(id=len(commandes) + 1, payee=False)
                commandes.append(cmd)
                return self.envoie(200, cmd)
        self.envoie(404, {"error": "Unknown path"})

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8723); a.add_argument("--versions")
    args = a.parse_args()
    versions = args.versions
    print("espace client on 127.0.0.1:%d" % args.port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
