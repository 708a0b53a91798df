#!/usr/bin/env python3
"""Stand-in for the e-invoicing platform (PIC) as 016 BRIDATOMetierPIC calls it to submit an invoice
and read its status. The code is pointed at it by BRIDATO_URL_PIC (instead of the address of the
environment PARAMETRE PDP/PIC_ENVIRONNEMENT chooses). The OD accounts are the platform's own
(comptes.json: client_id, client_secret, realm = PIC, PIC-REC or PIC-PRE).
 POST /api/auth/realms/{realm}/protocol/openid-connect/token  (form grant_type=client_credentials,
      client_id, client_secret) -> {access_token (JWT, 5 min), expires_in, token_type} | 401
 POST /api/od/cabinet-comptable {IdentifiantCabinet, LibelleCabinet, UrlCabinet, TypeOd}  (OD token)
      -> {id, secret}: the firm's client account in the same realm; a firm already onboarded -> 409
 POST /api/od/lignes-annuaire/fournisseur {Siren, Siret}  (client token) -> "uuid" of the supplier's
      directory line (its client key); SIREN of 9 digits, SIRET starting with it
 POST /api/od/v2/factures  (client token, headers clef-client, x-facture-type; multipart DateFacture,
      NumeroFacture, file, Fournisseur, Acheteur JSON) -> "uuid"; the key must be a supplier line of
      this client with Fournisseur.Siren; the file's type is x-facture-type; a CII XML must carry
      NumeroFacture as its document ID and the supplier's SIREN as the seller; a number already
      deposited by the supplier -> 409. A deposited invoice is at lifecycle 200 (Deposee).
 GET  /api/od/factures/{uuid}/cycles-de-vie  (client token, clef-client of the invoice) -> {cycleDeVie}
 POST /__admin/factures/{uuid}/cycle-de-vie {cycleDeVie: 200..215}  (the test, playing the buyer)
Errors are {statusCode, message, source}.
Start: python3 stubs/PlateformeAgreee/pic.py [--port 8734]"""
import argparse, base64, hashlib, hmac, json, os, re, secrets, threading, time, uuid
import xml.etree.ElementTree as ET
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

ICI = os.path.dirname(os.path.abspath(__file__))
comptes = {c["client_id"]: dict(c, role="od") for c in json.load(open(os.path.join(ICI, "comptes.json"), encoding="utf-8"))}
CLE = secrets.token_bytes(32)
jetons, cabinets, lignes, factures, verrou = {}, {}, {}, {}, threading.Lock()
RSM = "{urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100}"
RAM = "{urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100}"

def b64(data):
    return base64.urlsafe_b64encode(data).rstrip(b"=").decode()

def jwt(compte, exp):
    tete = b64(json.dumps({"alg": "HS256", "typ": "JWT"}).encode()) + "." + b64(json.dumps(
        {"sub": compte["client_id"], "azp": compte["client_id"], "exp": exp, "iat": int(time.time()), "roles": [compte["role"]]}).encode())
    return tete + "." + b64(hmac.new(CLE, tete.encode(), hashlib.sha256).digest())

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps):
        data = json.dumps(corps, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def erreur(self, code, message, source="PIC"):
        self.envoie(code, {"statusCode": str(code), "message": message, "source": source})

    def compte(self, role):
        a = self.headers.get("Authorization", "")
        j = jetons.get(a[7:]) if a.startswith("Bearer ") else None
        return j[0] if j and j[1] >= time.time() and j[0]["role"] == role else None

    def traite(self, verbe):
        p = self.path.split("?")[0].rstrip("/")
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        type_corps = self.headers.get("Content-Type", "")
        with verrou:
            m = re.fullmatch(r"/api/auth/realms/([\w-]+)/protocol/openid-connect/token", p)
            if verbe == "POST" and m:
                f = {k: v[0] for k, v in parse_qs(corps.decode()).items()}
                c = comptes.get(f.get("client_id"))
                if f.get("grant_type") != "client_credentials":
                    return self.envoie(400, {"error": "unsupported_grant_type"})
                if not c or c["client_secret"] != f.get("client_secret") or c["realm"] != m.group(1):
                    return self.envoie(401, {"error": "invalid_client", "error_description": "Invalid client credentials"})
                exp = int(time.time()) + 300
                j = jwt(c, exp)
                jetons[j] = (c, exp)
                return self.envoie(200, {"access_token": j, "expires_in": 300, "refresh_expires_in": 0, "token_type": "Bearer", "not-before-policy": 0, "scope": "profile"})
            m = re.fullmatch(r"/__admin/factures/([\w-]+)/cycle-de-vie", p)
            if verbe == "POST" and m:
                f, cdv = factures.get(m.group(1)), json.loads(corps or b"{}").get("cycleDeVie")
                if not f or cdv not in range(200, 216):
                    return self.erreur(404 if not f else 400, "Facture ou cycle de vie inconnu")
                f["cycleDeVie"] = cdv
                return self.envoie(200, {"cycleDeVie": cdv})
            if verbe == "POST" and p == "/api/od/cabinet-comptable":
                od = self.compte("od")
                if not od:
                    return self.erreur(401, "Jeton OD requis")
                d = json.loads(corps or b"{}")
                if not d.get("IdentifiantCabinet") or not d.get("LibelleCabinet"):
                    return self.erreur(400, "IdentifiantCabinet et LibelleCabinet obligatoires")
                if (od["realm"], d["IdentifiantCabinet"]) in cabinets:
                    return self.erreur(409, "Cabinet déjà enregistré")
                c = {"client_id": str(uuid.uuid4()), "client_secret": secrets.token_urlsafe(24), "realm": od["realm"], "role": "client"}
                comptes[c["client_id"]] = cabinets[(od["realm"], d["IdentifiantCabinet"])] = c
                return self.envoie(201, {"id": c["client_id"], "secret": c["client_secret"]})
            client = self.compte("client")
            if p.startswith("/api/od/") and not client:
                return self.erreur(401, "Jeton client requis")
            if verbe == "POST" and p == "/api/od/lignes-annuaire/fournisseur":
                d = json.loads(corps or b"{}")
                siren, siret = d.get("Siren") or "", d.get("Siret") or ""
                if not re.fullmatch(r"\d{9}", siren) or (siret and not re.fullmatch(siren + r"\d{5}", siret)):
                    return self.erreur(400, "SIREN ou SIRET invalide")
                cle = str(uuid.uuid4())
                lignes[cle] = {"siren": siren, "siret": siret, "client": client["client_id"]}
                return self.envoie(201, cle)
            cle = self.headers.get("clef-client")
            ligne = lignes.get(cle)
            if p.startswith("/api/od/") and (not ligne or ligne["client"] != client["client_id"]):
                return self.erreur(403, "Clef client inconnue de ce cabinet")
            if verbe == "POST" and p == "/api/od/v2/factures":
                if not type_corps.startswith("multipart/form-data"):
                    return self.erreur(400, "multipart/form-data attendu")
                parts = {}
                for part in BytesParser(policy=HTTP).parsebytes(b"Content-Type: " + type_corps.encode() + b"\r\n\r\n" + corps).iter_parts():
                    parts[part.get_param("name", header="content-disposition")] = part
                if any(n not in parts for n in ("DateFacture", "NumeroFacture", "file", "Fournisseur", "Acheteur")):
                    return self.erreur(400, "DateFacture, NumeroFacture, file, Fournisseur et Acheteur obligatoires")
                texte = lambda n: parts[n].get_payload(decode=True).decode("utf-8")
                numero, fourn, ach = texte("NumeroFacture"), json.loads(texte("Fournisseur")), json.loads(texte("Acheteur"))
                fichier, type_fichier = parts["file"].get_payload(decode=True), parts["file"].get_content_type()
                if fourn.get("Siren") != ligne["siren"]:
                    return self.erreur(403, "Le fournisseur n'est pas celui de la clef client")
                if not re.fullmatch(r"\d{9}", ach.get("Siren") or "") or not numero or not texte("DateFacture"):
                    return self.erreur(400, "SIREN de l'acheteur, numéro et date obligatoires")
                if type_fichier != self.headers.get("x-facture-type") or type_fichier not in ("application/pdf", "application/xml"):
                    return self.erreur(400, "Type de fichier différent de x-facture-type ou non accepté")
                if type_fichier == "application/xml":
                    try:
                        x = ET.fromstring(fichier)
                    except ET.ParseError:
                        return self.erreur(400, "XML illisible")
                    ident = x.findtext(RSM + "ExchangedDocument/" + RAM + "ID")
                    vendeur = x.findtext(".//" + RAM + "SellerTradeParty/" + RAM + "SpecifiedLegalOrganization/" + RAM + "ID")
                    if ident != numero or vendeur != ligne["siren"]:
                        return self.erreur(400, "Le XML ne porte pas ce numéro de facture ou ce vendeur")
                if any(f["cle"] == cle and f["numero"] == numero for f in factures.values()):
                    return self.erreur(409, "Facture déjà déposée")
                ident = str(uuid.uuid4())
                factures[ident] = {"cle": cle, "numero": numero, "acheteur": ach["Siren"], "fichier": fichier, "cycleDeVie": 200}
                return self.envoie(201, ident)
            m = re.fullmatch(r"/api/od/factures/([\w-]+)/cycles-de-vie", p)
            if verbe == "GET" and m:
                f = factures.get(m.group(1))
                if not f or f["cle"] != cle:
                    return self.erreur(404, "Facture inconnue")
                return self.envoie(200, {"cycleDeVie": f["cycleDeVie"]})
        self.erreur(404, "Route inconnue")

    def do_GET(self): self.traite("GET")
    def do_POST(self): self.traite("POST")

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8734)
    port = a.parse_args().port
    print("PIC on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
