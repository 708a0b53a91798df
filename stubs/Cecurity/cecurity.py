#!/usr/bin/env python3
"""Stand-in for the archiving web service (ProxyCecurity -> 016 BRIDATOMetierCecurity, which
calls these routes). Accounts are the service's own (comptes.json); documents are kept in DIR.
All JSON; the base URL is the setting PARAMETRE CECURITY/URL.
 POST /api/v1/session {compte, motDePasse}            -> 200 {jeton} | 401 {erreur}   (account check)
 POST /api/v1/archives {nom, reference, contenu(b64)} -> 201 {cecurityId, nom, reference, empreinte, dateArchivage}
 GET  /api/v1/archives/{cecurityId}?type=document|attestation -> the archived file | its deposit
      certificate (text: name, SHA-256, date, account) | 404; its name in Content-Disposition
      (filename*=UTF-8'': the archive's nom, or "attestation_<nom>.txt")
 archives routes need "Authorization: Bearer <jeton>" (401 otherwise); an account sees its own archives.
Start: python3 stubs/Cecurity/cecurity.py [--port 8724] [--dir /tmp/bridato-cecurity]"""
import argparse, base64, hashlib, json, os, secrets, threading, uuid
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, quote

ICI = os.path.dirname(os.path.abspath(__file__))
COMPTES = {c["compte"]: c for c in json.load(open(os.path.join(ICI, "comptes.json"), encoding="utf-8"))}
jetons, verrou = {}, threading.Lock()

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8", nom=None):
        data = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        if nom:
            self.send_header("Content-Disposition", "attachment; filename*=UTF-8''" + quote(nom))
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def compte(self):
        a = self.headers.get("Authorization", "")
        return jetons.get(a[7:]) if a.startswith("Bearer ") else None

    def do_POST(self):
        p = urlsplit(self.path).path.rstrip("/")
        try:
            d = json.loads(self.rfile.read(int(self.headers.get("Content-Length", "0") or 0)) or b"{}")
        except ValueError:
            return self.envoie(400, {"erreur": "JSON invalide"})
        if p == "/api/v1/session":
            c = COMPTES.get(d.get("compte"))
            if not c or c["motDePasse"] != d.get("motDePasse"):
                return self.envoie(401, {"erreur": "Compte ou mot de passe incorrect"})
            j = secrets.token_hex(16)
            with verrou:
                jetons[j] = c["compte"]
            return self.envoie(200, {"jeton": j})
        if p == "/api/v1/archives":
            compte = self.compte()
            if not compte:
                return self.envoie(401, {"erreur": "Session absente ou expirée"})
            try:
                contenu = base64.b64decode(d["contenu"], validate=True)
            except Exception:
                return self.envoie(400, {"erreur": "contenu (base64) attendu"})
            if not d.get("nom") or not contenu:
                return self.envoie(400, {"erreur": "nom et contenu obligatoires"})
            meta = {"cecurityId": str(uuid.uuid4()), "nom": d["nom"], "reference": d.get("reference"), "compte": compte,
                    "empreinte": hashlib.sha256(contenu).hexdigest(), "dateArchivage": datetime.now().isoformat(timespec="seconds")}
            base = os.path.join(self.server.dossier, meta["cecurityId"])
            open(base + ".bin", "wb").write(contenu)
            json.dump(meta, open(base + ".json", "w", encoding="utf-8"), ensure_ascii=False)
            return self.envoie(201, {k: v for k, v in meta.items() if k != "compte"})
        self.envoie(404, {"erreur": "Route inconnue"})

    def do_GET(self):
        u = urlsplit(self.path)
        if not u.path.startswith("/api/v1/archives/"):
            return self.envoie(404, {"erreur": "Route inconnue"})
        compte = self.compte()
        if not compte:
            return self.envoie(401, {"erreur": "Session absente ou expirée"})
        ident = u.path.rsplit("/", 1)[1]
        base = os.path.join(self.server.dossier, os.path.basename(ident))
        if not os.path.exists(base + ".json"):
            return self.envoie(404, {"erreur": "Archive inconnue"})
        meta = json.load(open(base + ".json", encoding="utf-8"))
        if meta["compte"] != compte:
            return self.envoie(404, {"erreur": "Archive inconnue"})
        type_ = parse_qs(u.query).get("type", ["document"])[0]
        if type_ == "document":
            return self.envoie(200, open(base + ".bin", "rb").read(), "application/octet-stream", meta["nom"])
        if type_ == "attestation":
            return self.envoie(200, ("Attestation de dépôt\nArchive: %(cecurityId)s\nDocument: %(nom)s\nSHA-256: %(empreinte)s\n"
                                     "Déposé le: %(dateArchivage)s\nCompte: %(compte)s\n" % meta).encode("utf-8"), "text/plain; charset=utf-8",
                               "attestation_%s.txt" % os.path.splitext(meta["nom"])[0])
        self.envoie(400, {"erreur": "type inconnu: " + type_})

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8724); a.add_argument("--dir", default="/tmp/bridato-cecurity")
    o = a.parse_args()
    os.makedirs(o.dir, exist_ok=True)
    s = ThreadingHTTPServer(("127.0.0.1", o.port), Handler); s.dossier = o.dir
    print("archivage on 127.0.0.1:%d, archives in %s" % (o.port, o.dir), flush=True)
    s.serve_forever()
