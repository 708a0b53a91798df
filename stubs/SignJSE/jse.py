#!/usr/bin/env python3
"""Stand-in for the online signing API (ProxySignJSE -> 016 BRIDATOMetierJSE, which calls these
routes; BRIDATORetourSignature gives "{api}/extranet/positioning/{transactionId}/reset").
Offices are the service's own (comptes.json). Base URL: PARAMETRE JSE/URL_API.
 GET  /oauth/authorize?response_type=code&state=<collab>  the interactive sign-in page (AuthApiJse):
      refuses every sign-in (401). A sign-in would leave the office's refresh token in the base
      (LIAISON_EXTERNE JSE/COLLAB, value = collab code, field = officeId); tests put one there that
      they get by client_credentials.
 POST /oauth/token (form) grant_type=refresh_token&refresh_token=... (BRIDATOMetierJSE), or
      grant_type=client_credentials&client_id=<officeId>&client_secret=... (tests)
      -> {access_token, refresh_token, expires_in, token_type} | 400/401 {error}; a refresh token
      is good once (the answer carries the next one); authorization_code never succeeds
 GET  /extranet/offices -> [{id, nom}]                                         (GetListeCabinet)
 POST /extranet/transactions {type: signature|cachet, brouillon, reference, position: {page, position},
      signataires: [{firstname, lastname, email, mobile}], documents: [{nom, id, contenu(b64 PDF)}]}
      -> 201 {transactionId, statut, documents: [{nom, id, erreur}]}  (a seal is applied at once;
      accepted documents are numbered n = 0.. in their order) | 413 if the PDFs weigh 10 MB or more
 GET  /extranet/transactions/{id} -> {transactionId, reference, type, statut, position, documents, signataires}
 POST /extranet/transactions/{id}/signataires/{n}/signature -> what signer n's signing page does
 GET  /extranet/transactions/{id}/documents/{n} -> the PDF (once signed: with a trailing signature note)
 GET  /extranet/positioning/{id}/reset -> stamp positioning page of a transaction
 /extranet/* (but positioning) needs "Authorization: Bearer <access_token>".
Start: python3 stubs/SignJSE/jse.py [--port 8726]"""
import argparse, base64, json, os, re, secrets, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

ICI = os.path.dirname(os.path.abspath(__file__))
OFFICES = {c["officeId"]: c for c in json.load(open(os.path.join(ICI, "comptes.json"), encoding="utf-8"))}
acces, rafraich, transactions, verrou = {}, {}, {}, threading.Lock()

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8"):
        data = corps if isinstance(corps, bytes) else json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def jetons(self, office):
        a, r = secrets.token_hex(16), secrets.token_hex(16)
        acces[a], rafraich[r] = office, office
        return {"access_token": a, "refresh_token": r, "expires_in": 3600, "token_type": "Bearer"}

    def vue(self, t):
        return {"transactionId": t["id"], "reference": t["reference"], "type": t["type"], "statut": t["statut"], "position": t["position"],
                "documents": [{"nom": d["nom"], "id": d["id"]} for d in t["documents"]],
                "signataires": [{"email": s.get("email"), "signe": s["signe"]} for s in t["signataires"]]}

    def traite(self, verbe):
        u = urlsplit(self.path)
        p = u.path.rstrip("/")
        brut = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        if p == "/oauth/authorize":
            return self.envoie(401, "<html><body>Connexion refusée</body></html>".encode("utf-8"), "text/html; charset=utf-8")
        m = re.fullmatch(r"/extranet/positioning/([\w-]+)/reset", p)
        if m and verbe == "GET":
            t = transactions.get(m.group(1))
            if not t:
                return self.envoie(404, {"error": "transaction inconnue"})
            lignes = "".join("<li>%s</li>" % d["nom"] for d in t["documents"])
            return self.envoie(200, ("<html><body><h1>Position du tampon</h1><p>page %s, position %s</p><ul>%s</ul></body></html>"
                                     % (t["position"].get("page"), t["position"].get("position"), lignes)).encode("utf-8"), "text/html; charset=utf-8")
        with verrou:
            if p == "/oauth/token" and verbe == "POST":
                f = {k: v[0] for k, v in parse_qs(brut.decode("utf-8")).items()}
                g = f.get("grant_type")
                if g == "client_credentials":
                    o = OFFICES.get(f.get("client_id"))
                    if not o or o["secret"] != f.get("client_secret"):
                        return self.envoie(401, {"error": "invalid_client"})
                    return self.envoie(200, self.jetons(o["officeId"]))
                if g == "refresh_token" and f.get("refresh_token") in rafraich:
                    return self.envoie(200, self.jetons(rafraich.pop(f["refresh_token"])))
                return self.envoie(400, {"error": "invalid_grant"})
            a = self.headers.get("Authorization", "")
            office = acces.get(a[7:]) if a.startswith("Bearer ") else None
            if not office:
                return self.envoie(401, {"error": "invalid_token"})
            if p == "/extranet/offices" and verbe == "GET":
                return self.envoie(200, [{"id": office, "nom": OFFICES[office]["nom"]}])
            if p == "/extranet/transactions" and verbe == "POST":
                try:
                    d = json.loads(brut or b"{}")
                except ValueError:
                    return self.envoie(400, {"error": "JSON invalide"})
                if d.get("type") not in ("signature", "cachet") or not d.get("documents"):
                    return self.envoie(400, {"error": "type (signature|cachet) et documents obligatoires"})
                sig = d.get("signataires") or []
                if d["type"] == "signature" and (not sig or any(not s.get("email") or not s.get("mobile") for s in sig)):
                    return self.envoie(400, {"error": "au moins un signataire, avec email et mobile"})
                docs, contenus = [], []
                for x in d["documents"]:
                    try:
                        contenus.append(base64.b64decode(x.get("contenu") or "", validate=True))
                    except Exception:
                        contenus.append(b"")
                if sum(map(len, contenus)) >= 10485760:
                    return self.envoie(413, {"error": "taille totale des documents >= 10 Mo"})
                for x, contenu in zip(d["documents"], contenus):
                    nom = x.get("nom") or ""
                    err = ("Seuls les fichiers PDF sont acceptés" if not contenu.startswith(b"%PDF-") else
                           "Nom de fichier trop long (100 caractères)" if not nom or len(nom) > 100 else "")
                    docs.append({"nom": nom, "id": x.get("id"), "erreur": err, "contenu": contenu})
                t = {"id": secrets.token_hex(8), "office": office, "reference": d.get("reference"), "type": d["type"],
                     "position": d.get("position") or {}, "signataires": [dict(s, signe=False) for s in sig],
                     "documents": [x for x in docs if not x["erreur"]]}
                t["statut"] = ("erreur" if not t["documents"] else "brouillon" if d.get("brouillon") else
                               "signee" if d["type"] == "cachet" else "en_attente")
                if t["statut"] == "signee":
                    t["signeLe"] = datetime.now().isoformat(timespec="seconds")
                transactions[t["id"]] = t
                return self.envoie(201, {"transactionId": t["id"], "statut": t["statut"],
                                         "documents": [{"nom": x["nom"], "id": x["id"], "erreur": x["erreur"]} for x in docs]})
            m = re.fullmatch(r"/extranet/transactions/([\w-]+)(?:/(signataires|documents)/(\d+)(/signature)?)?", p)
            t = transactions.get(m.group(1)) if m else None
            if not t or t["office"] != office:
                return self.envoie(404, {"error": "introuvable"})
            if not m.group(2) and verbe == "GET":
                return self.envoie(200, self.vue(t))
            n = int(m.group(3))
            if m.group(2) == "signataires" and m.group(4) and verbe == "POST" and n < len(t["signataires"]):
                if t["statut"] != "en_attente":
                    return self.envoie(409, {"error": "transaction " + t["statut"]})
                t["signataires"][n]["signe"] = True
                if all(s["signe"] for s in t["signataires"]):
                    t["statut"], t["signeLe"] = "signee", datetime.now().isoformat(timespec="seconds")
                return self.envoie(200, self.vue(t))
            if m.group(2) == "documents" and not m.group(4) and verbe == "GET" and n < len(t["documents"]):
                pdf = t["documents"][n]["contenu"]
                if t["statut"] == "signee":
                    qui = ", ".join(s["email"] for s in t["signataires"]) or OFFICES[office]["nom"]
                    pdf += ("\n%% %s le %s par %s\n" % ("Cachet" if t["type"] == "cachet" else "Signé", t["signeLe"], qui)).encode("utf-8")
                return self.envoie(200, pdf, "application/pdf")
        self.envoie(404, {"error": "route inconnue"})

    def do_GET(self): self.traite("GET")
    def do_POST(self): self.traite("POST")

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8726)
    port = a.parse_args().port
    print("JSE on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
