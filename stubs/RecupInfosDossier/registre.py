#!/usr/bin/env python3
"""Stand-in for the two company registers (ProxyRecupInfosDossier -> 006 BRIDATORecupInfoDossier)
calls: the Opendatasoft SIRENE search API (GET /api/records/1.0/search/?dataset=economicref-france-
sirene-v3[@public]&q=field="value" AND ...) and the EU VIES checkVat SOAP service (POST
/taxation_customs/vies/services/checkVatService). Both answer from the register in sirene.json.
Start: python3 stubs/RecupInfosDossier/registre.py [--port 8722]"""
import argparse, json, os, re, unicodedata, xml.etree.ElementTree as ET
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

DATASET = "economicref-france-sirene-v3"
VIES_NS = "urn:ec.europa.eu:taxud:vies:services:checkVat:types"
SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/"
UE = "AT BE BG CY CZ DE DK EE EL ES FI FR HR HU IE IT LT LU LV MT NL PL PT RO SE SI SK XI".split()
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "sirene.json"), encoding="utf-8") as f:
    REGISTRE = json.load(f)

def plie(s):  # comparaison sans casse ni accents
    return "".join(c for c in unicodedata.normalize("NFD", s or "") if not unicodedata.combining(c)).upper()

def fiche(e):
    """Record fields as the API gives them: the stored ones plus those derived from them."""
    siege = next((x for x in REGISTRE if x["siren"] == e["siren"] and x["etablissementsiege"] == "oui"), e)
    f = dict(e)
    f["siret"] = e["siren"] + e["nic"]
    f["nicsiegeunitelegale"] = siege["nic"]
    f["siretsiegeunitelegale"] = siege["siren"] + siege["nic"]
    f["adresseetablissement"] = " ".join(x for x in (e.get("numerovoieetablissement"), e.get("indicerepetitionetablissement"),
                                                       e.get("typevoieetablissement"), e.get("libellevoieetablissement")) if x)
    f["datederniertraitementetablissement"] = e["datederniertraitementunitelegale"]
    return f

TEXTE = {"denominationunitelegale", "libellecommuneetablissement", "nomunitelegale"}

def cherche(q):
    criteres = re.findall(r'(\w+)\s*=\s*"([^"]*)"', q)
    if not criteres:
        return None
    res = []
    for e in REGISTRE:
        f = fiche(e)
        if all((plie(v) in plie(f.get(k))) if k in TEXTE else (f.get(k) == v) for k, v in criteres):
            res.append(f)
    return res

def cle_tva(siren):
    return "%02d" % ((12 + 3 * (int(siren) % 97)) % 97)

def check_vat(pays, numero):
    """(valid, name, address) as VIES gives them; only French numbers of the register are known here."""
    numero = numero.replace(" ", "")
    if pays == "FR" and re.fullmatch(r"[0-9A-Z]{2}\d{9}", numero):
        siren = numero[2:]
        e = next((x for x in REGISTRE if x["siren"] == siren and x["etablissementsiege"] == "oui"), None)
        if e and numero[:2] == cle_tva(siren):
            nom = e.get("denominationunitelegale") or " ".join(x for x in (e.get("nomunitelegale"), e.get("prenom1unitelegale")) if x)
            lignes = [fiche(e)["adresseetablissement"]]
            lignes += [x for x in (e.get("complementadresseetablissement"), e.get("complementadresse2etablissement")) if x]
            lignes.append(e["codecedexetablissement"] + " " + e["libellecedexetablissement"] if e.get("codecedexetablissement")
                          else e["codepostaletablissement"] + " " + e["libellecommuneetablissement"])
            return True, nom, "\n".join(lignes)
    return False, "---", "---"

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def envoie(self, code, corps, type_="application/json; charset=utf-8"):
        data = corps.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", type_)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        u = urlsplit(self.path)
        p = {k: v[0] for k, v in parse_qs(u.query).items()}
        if u.path.rstrip("/") != "/api/records/1.0/search":
            return self.envoie(404, json.dumps({"error": "Unknown path"}))
        if p.get("dataset", "").replace("@public", "") != DATASET:
            return self.envoie(404, json.dumps({"error": "Unknown dataset: " + p.get("dataset", "")}))
        q = p.get("q", "")
        res = cherche(q)
        if res is None:
            return self.envoie(400, json.dumps({"error": "Invalid query: " + q}))
        rows = int(p.get("rows", "10"))
        now = datetime.now(timezone.utc).isoformat()
        recs = [{"datasetid": DATASET, "recordid": f["siret"], "fields": f, "record_timestamp": now} for f in res[:rows]]
        self.envoie(200, json.dumps({"nhits": len(res), "parameters": {"dataset": [p["dataset"]], "timezone": "UTC", "q": q,
                                     "rows": rows, "format": "json"}, "records": recs}, ensure_ascii=False))

    def do_POST(self):
        corps = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        if urlsplit(self.path).path != "/taxation_customs/vies/services/checkVatService":
            return self.envoie(404, json.dumps({"error": "Unknown path"}))
        try:
            req = ET.fromstring(corps).find(".//{%s}checkVat" % VIES_NS)
            pays, numero = req.findtext("{%s}countryCode" % VIES_NS), req.findtext("{%s}vatNumber" % VIES_NS)
        except Exception:
            pays = numero = None
        if pays not in UE or numero is None:
            return self.envoie(500, '<soap:Envelope xmlns:soap="%s"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode>'
                                    '<faultstring>INVALID_INPUT</faultstring></soap:Fault></soap:Body></soap:Envelope>' % SOAP_NS,
                               "text/xml; charset=utf-8")
        valide, nom, adresse = check_vat(pays, numero)
        def echappe(s): return s.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")
        self.envoie(200, '<soap:Envelope xmlns:soap="%s"><soap:Body><checkVatResponse xmlns="%s"><countryCode>%s</countryCode>'
                         '<vatNumber>%s</vatNumber><requestDate>%s</requestDate><valid>%s</valid><name>%s</name><address>%s</address>'
                         '</checkVatResponse></soap:Body></soap:Envelope>'
                    % (SOAP_NS, VIES_NS, pays, echappe(numero), datetime.now().strftime("%Y-%m-%d+01:00"), str(valide).lower(), echappe(nom), echappe(adresse)),
                    "text/xml; charset=utf-8")

if __name__ == "__main__":
    a = argparse.ArgumentParser(); a.add_argument("--port", type=int, default=8722)
    port = a.parse_args().port
    print("registre (SIRENE + VIES) on 127.0.0.1:%d" % port, flush=True)
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
