/*
 * Works out, once per instance, which target environment the external integration uses, and signs
 * payloads with that environment's HMAC key. The Environnement getter reads the environment name
 * from the web parameters, picks the matching decrypted secret and endpoint, and caches the result
 * in a private field. GenererHMAC goes through that getter, so the first signature triggers the
 * lookup.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Metier.Chift.Enums;
using BRIDATO.DiaClient.Metier.Chift.Modeles;
using BRIDATO.Util;
using System;
using System.Security.Cryptography;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierChift : BRIDATOMetierDia
    {
        /// <summary>
        /// Null until Environnement is first read; after that it is reused, so later parameter
        /// changes are not seen by this instance.
        /// </summary>
        private ChiftEnvironnement _environnement;
        public BRIDATOMetierChift(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {

        }

        public ChiftEnvironnement Environnement
        {
            get
            {
                if (_environnement == null)
                {
                    string environnementConfig = cnxDia.parametresWeb.getParam("CHIFT", "ENVIRONNEMENT", false);

                    // Parsing ignores case, so a stored value such as lower-case production still
                    // matches; a missing or unknown name raises an exception that quotes the value
                    // read.
                    if (!Enum.TryParse(environnementConfig, true, out BRIDATOEnumChiftEnvironnement env))
                    {
                        throw new BRIDATOException("Aucun environnement trouvé avec le paramètre " + environnementConfig);
                    }

                    // Each case reads its own secret parameter and decrypts it before storing it,
                    // so the key held in memory is the plain one.
                    switch (env)
                    {
                        case BRIDATOEnumChiftEnvironnement.Developpement:
                            _environnement = new ChiftEnvironnement()
                            {
                                Environnement = env,
                                ClefHMAC = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametresWeb.getParam("CHIFT", "SECRET_HMAC_DEV", false), false),
                                Url = "https://dev-tunnel.example/auth/bridato/tile"
                            };
                            break;
                        case BRIDATOEnumChiftEnvironnement.Test:
                            _environnement = new ChiftEnvironnement()
                            {
                                Environnement = env,
                                ClefHMAC = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametresWeb.getParam("CHIFT", "SECRET_HMAC_TEST", false), false),
                                Url = "https://backend.chift.site/auth/bridato/tile"
                            };
                            break;
                        case BRIDATOEnumChiftEnvironnement.Production:
                            _environnement = new ChiftEnvironnement()
                            {
                                Environnement = env,
                                ClefHMAC = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametresWeb.getParam("CHIFT", "SECRET_HMAC_PROD", false), false),
                                Url = "https://backend.chift.app/auth/bridato/tile"
                            };
                            break;
                    }
                }

                return _environnement;
            }
        }

        public string GenererHMAC(string payload)
        {
            // Hashes the payload with HMAC-SHA256 under the current environment's key.
            return BRIDATOCryptographie.GetHMACSHA256(payload, Environnement.ClefHMAC);
        }
    }
}
