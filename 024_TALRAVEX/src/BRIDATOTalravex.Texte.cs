/*
 * Finds keywords, amounts, piece numbers and page numbers in the OCR characters of the current
 * page and returns each as a positionMot box. The keyword searches compare accent-free uppercase
 * letters and digits against the shared arrays car and caractfiltre, or against a filtered copy of
 * a given array, so separators between letters are skipped. Each hit is mapped back to caracts
 * through nbocr, and completePosition rebuilds it from a character list. The geometric helpers
 * gather the characters to the right of, below or inside a rectangle, scaled by iLargeur and
 * iHauteur, and the get…Complete methods grow a hit over its neighbours in caracts. The static
 * page-number methods run regexes over text built one character per entry of the given array, so
 * match offsets index that array directly.
 */
using static BRIDATO.Util.ACDOCR;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using static TALRAVEX.BRIDATOTalravex.Tiers;

namespace TALRAVEX
{
	public partial class BRIDATOTalravex
	{
		/// <summary>
		/// Vérifie si 'il y a suffisamment de mots clefs ou de montants pour yindiquer un avoir (comparé à une facture)'
		/// </summary>
		/// <returns>True or False to represent 'avoir' or 'facture'</returns>
		private bool isAvoir(MontantFacture montant)
		{
			// A zero page height leaves no top third to test against, so the document is treated
			// as a facture.
			if (this.iHauteur == 0)
				return false;

			// Any exception raised by the amount or keyword tests is swallowed, and the answer
			// falls back to false.
			try
			{
				if (montant != null)
				{
					// A negative total with tax is enough to call the document an avoir, whatever
					// keywords appear.
					if (montant.TTC.value < 0)
						return true;
				}

				foreach (string motavoir in MotsAvoir)
				{
					if (!string.IsNullOrWhiteSpace(motavoir))
					{
						// This is a whole-word search, so a keyword found inside a longer word
						// does not count.
						positionMot[] rech = this.RechMotCle(motavoir, true);
						if (rech.Length >= 1)
						{
							foreach (positionMot pos in rech)
							{
								// Only hits in the upper third of the page count. For example,
								// with iHauteur 3000 a keyword with a top below 1000 marks an
								// avoir, and the same word lower down is ignored.
								if (pos.top < this.iHauteur / 3)
									return true;
							}
						}
					}
				}
			}
			catch { }
			return false;
		}

		private char SansAccent(char c)
		{
			// This goes through the string version and keeps its first character, uppercased and
			// without its diacritic, so 'é' gives 'E'.
			return SansAccent(c.ToString())[0];
		}
		private string SansAccent(string str)
		{
			// Uppercasing and then decomposing to form D splits 'É' into 'E' plus a combining
			// mark. The loop drops that mark as a NonSpacingMark, and the remaining text is
			// recomposed to form C.
			string normalizedString = str.ToUpper().Normalize(NormalizationForm.FormD);
			StringBuilder stringBuilder = new StringBuilder(str.Length);

			foreach (char c in normalizedString)
			{
				UnicodeCategory unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(c);
				if (unicodeCategory != UnicodeCategory.NonSpacingMark)
				{
					stringBuilder.Append(c);
				}
			}
			return stringBuilder.ToString().Normalize(NormalizationForm.FormC);

		}

		/// <summary>
		/// Recherche sur toute la page le mot clef dans le texte afin de le retrouver même s'il y a des espaces entre deux mots.
		/// Retourne une liste
		/// Le mot doit être exact et ne peux pas être trouvé dans un autre mot
		/// </summary>
		/// <param name="mot"></param>
		/// <returns></returns>
		public positionMot[] RechMotCle(string mot, bool motentier = false)
		{
			List<positionMot> lst = new List<positionMot>();
			if (string.IsNullOrWhiteSpace(mot))
			{
				return lst.ToArray();
			}
			// The keyword is reduced to accent-free uppercase ASCII letters and digits, so "N°
			// d'avoir" becomes NDAVOIR. Spaces and punctuation in the keyword therefore never take
			// part in the match.
			var amot = SansAccent(mot).Where(T => isCar(T)).ToArray();
			// A keyword with no letter or digit, such as "-", yields no hit instead of matching
			// everywhere.
			if (amot.Length == 0)
			{
				return lst.ToArray();
			}

			// Every occurrence of the first keyword character is a candidate. The next search
			// starts at pos + 1, so overlapping matches are all reported.
			int pos = Array.IndexOf(car, amot[0]);
			while (pos >= 0)
			{
				bool correspond = true;
				// A candidate too close to the end of car cannot hold the whole keyword, and later
				// candidates lie further right, so the scan stops here.
				if (pos + amot.Length > car.Length)
				{
					break;
				}

				for (int i = 1; i < amot.Length; i++)
				{
					// Characters of car are uppercased here, but their accents are not stripped at
					// this point.
					correspond = correspond && Char.ToUpper(car[pos + i]) == amot[i];
					if (!correspond)
						break;
				}
				if (correspond)
				{
					positionMot lepos = new positionMot();

					// Index pos in car corresponds to caractfiltre[pos], whose nbocr points into
					// caracts. The span nbocrdebut..nbocrfin therefore also covers any separators
					// skipped between matched characters.
					lepos.nbocrdebut = caractfiltre[pos].nbocr;
					lepos.nbocrfin = caractfiltre[pos + amot.Length - 1].nbocr;

					lepos.idPage = this.IdPageEnCour;
					for (int i = lepos.nbocrdebut; i < lepos.nbocrfin; i++)
					{
						lepos.caracteres.Add(caracts[i]);
					}
					//Emplacement
					lepos.left = caractfiltre[pos].left;
					lepos.top = caractfiltre[pos].top;
					// The left edge is the smaller of the first and last characters' left, in case
					// the last one lies left of the first.
					if (caractfiltre[pos + amot.Length - 1].left < lepos.left)
						lepos.left = caractfiltre[pos + amot.Length - 1].left;

					lepos.right = caractfiltre[pos + amot.Length - 1].right;
					if (lepos.right < caractfiltre[pos].right)
						lepos.right = caractfiltre[pos].right;

					lepos.bottom = caractfiltre[pos + amot.Length - 1].bottom;

					lepos.text = mot;
					// completePosition then replaces the character list, text and box with those
					// of pageEnCours.caracteres over nbocrdebut..nbocrfin inclusive.
					BRIDATOTalravex.completePosition(lepos, this.pageEnCours.caracteres);
					if (motentier)
					{
						// For a whole word, the OCR character just before the span and the one
						// just after must be separators by isEspace, unless the span touches
						// either end of caracts.
						if ((lepos.nbocrdebut == 0 || isEspace(caracts[lepos.nbocrdebut - 1])) &&
							(lepos.nbocrfin >= caracts.Count - 1 || isEspace(caracts[lepos.nbocrfin + 1])))
						{
							lst.Add(lepos);
						}
					}
					else
						lst.Add(lepos);
				}
				pos = Array.IndexOf(car, amot[0], pos + 1);
			}
			return lst.ToArray();
		}
		private bool isEspace(OCRCaractere caract)
		{
			// Any character other than an ASCII letter or digit counts as a separator, so
			// punctuation, '?' and accented letters all end a word.
			return caract.text == ' ' || caract.text == '\0' || caract.text == '?' || !isCar(caract.text);
		}
		/// <summary>
		/// Recherche sur toute la page le mot clef dans le texte afin de le retrouver même s'il y a des espaces entre deux mots
		/// </summary>
		/// <param name="mot"></param>
		/// <param name="caracts"></param>
		/// <returns></returns>
		private positionMot[] RechMotCle(string mot, OCRCaractere[] caracts)
		{
			List<positionMot> lst = new List<positionMot>();
			if (string.IsNullOrWhiteSpace(mot))
			{
				return lst.ToArray();
			}
			var amot = SansAccent(mot).Where(T => isCar(T)).ToArray();
			if (amot.Length == 0)
			{
				return lst.ToArray();
			}


			// Only characters whose accent-free uppercase form is an ASCII letter or digit are
			// kept. aphrase holds those OCR characters and dephrase their uppercase forms at the
			// same index, so separators between letters are skipped.
			var aphrase = caracts.Where(T => isCar(SansAccent(T.text))).ToArray();
			var dephrase = aphrase.Select(T => SansAccent(T.text)).ToArray();

			int pos = Array.IndexOf(dephrase, amot[0]);
			while (pos >= 0)
			{
				bool correspond = true;
				if (pos + amot.Length > dephrase.Length)
					break;

				for (int i = 1; i < amot.Length; i++)
				{
					correspond = correspond && Char.ToUpper(dephrase[pos + i]) == amot[i];
					if (!correspond)
						break;
				}
				if (correspond)
				{
					positionMot lepos = new positionMot();

					lepos.nbocrdebut = aphrase[pos].nbocr;
					lepos.nbocrfin = aphrase[pos + amot.Length - 1].nbocr;
					lepos.idPage = this.IdPageEnCour;
					for (int i = lepos.nbocrdebut; i < lepos.nbocrfin; i++)
					{
						// Characters are looked up by nbocr rather than by position, so the given
						// array need not start at index zero. FirstOrDefault adds null for an
						// index that is absent from it.
						lepos.caracteres.Add(caracts.Where(T => T.nbocr == i).FirstOrDefault());
					}
					lepos.left = aphrase[pos].left;
					lepos.top = aphrase[pos].top;
					if (aphrase[pos + amot.Length - 1].left < lepos.left)
						lepos.left = aphrase[pos + amot.Length - 1].left;

					lepos.right = aphrase[pos + amot.Length - 1].right;
					if (lepos.right < aphrase[pos].right)
						lepos.right = aphrase[pos].right;
					lepos.bottom = aphrase[pos + amot.Length - 1].bottom;
					lepos.text = mot;
					// Unlike the public overload, this one makes no whole-word check and no
					// completePosition call. The box comes from the matched characters alone, and
					// the text is the keyword as given.
					lst.Add(lepos);
				}
				pos = Array.IndexOf(dephrase, amot[0], pos + 1);
			}
			return lst.ToArray();
		}

		private bool isCar(char c)
		{
			// Only ASCII letters and digits pass, so an accented letter fails unless the caller
			// strips its accent first.
			if ((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
				return true;
			return false;
		}
		private bool isDecimal(char c)
		{
			if (c >= '0' && c <= '9')
				return true;
			return false;
		}
		private positionMot ChaineLigne(positionMot position, bool bpiece = false, bool agressif = false)
		{
			// bcommence records whether the previous character in caracts was accepted. Only in
			// that case can a following '?' continue a piece.
			bool bcommence = false;
			positionMot leresultat = null;
			StringBuilder leTexte = null;
			foreach (OCRCaractere caract in caracts)
			{
				// In piece mode, a '?' right after an accepted character is kept whatever its
				// position, so a gap inside a reference does not cut it.
				bool suitePiece = bpiece && bcommence && caract.text == '?';
				// The vertical band is the word's height widened by half on each side, and the
				// character must start right of position.right. For example, top 100 and bottom
				// 120 accept characters with top >= 90 and bottom <= 130. In piece mode the
				// character must also end before position.right plus a quarter of the page width,
				// unless agressif is set.
				if (suitePiece || (!bpiece || agressif || caract.right < position.right + iLargeur / 4) &&
					(caract.top >= (position.top - (position.bottom - position.top) / 2) &&
					caract.bottom <= (position.bottom + (position.bottom - position.top) / 2) && caract.left > position.right))
				{
					bcommence = true;
					// Characters are taken in caracts order and need not be contiguous. The result
					// starts at the first accepted character, and nbocrfin is the last one
					// accepted.
					if (leresultat == null)
					{
						leresultat = new positionMot();
						leTexte = new StringBuilder();
						leresultat.idPage = this.IdPageEnCour;
						leresultat.nbocrdebut = caract.nbocr;
					}
					// The new box starts at zero, so a zero left or top means the value is not yet
					// set, and the first character sets it.
					if (caract.left < leresultat.left || leresultat.left == 0)
						leresultat.left = caract.left;

					if (caract.top < leresultat.top || leresultat.top == 0)
						leresultat.top = caract.top;

					if (caract.right > leresultat.right)
						leresultat.right = caract.right;

					if (caract.bottom > leresultat.bottom)
						leresultat.bottom = caract.bottom;

					leresultat.nbocrfin = caract.nbocr;

					leresultat.caracteres.Add(caract);
					leTexte.Append(caract.text);

					leresultat.idPage = this.IdPageEnCour;
				}
				else
				{
					bcommence = false;
				}
			}
			if (leresultat != null)
			{
				leresultat.text = leTexte.ToString();
			}
			return leresultat;
		}

		private List<OCRCaractere> CaractsDessous(positionMot position, int elargissement = 4)
		{
			List<OCRCaractere> list = new List<OCRCaractere>();
			foreach (OCRCaractere caract in caracts)
			{
				// Every '?' on the page is included wherever it lies. Other characters must sit in
				// a strip below position, widened on both sides by elargissement percent of the
				// page width and that same amount deep. For example, a width of 2000 with the
				// default 4 gives 80.
				if (caract.text == '?' || (caract.left > position.left - (elargissement * iLargeur) / 100 && caract.right < position.right + (elargissement * iLargeur) / 100 &&
					caract.top > position.bottom && caract.bottom < position.bottom + (elargissement * iLargeur) / 100))
				{
					list.Add(caract);
				}
			}
			return list;
		}
		private positionMot ChaineDessous(positionMot position, bool bpiece = false)
		{
			bool bcommence = false;
			positionMot leresultat = null;
			StringBuilder leTexte = null;
			foreach (OCRCaractere caract in caracts)
			{
				bool suitePiece = bpiece && bcommence && caract.text == '?';
				// The window spans 4% of the page width around position horizontally. A character
				// must start more than 10 below position.top and end above position.bottom plus 2%
				// of the page height. After the first hit, only characters within half a line
				// height of that hit's line are added.
				if (suitePiece || caract.left > position.left - 4 * iLargeur / 100 && caract.right < position.right + 4 * iLargeur / 100 &&
					caract.top > position.top + 10 && caract.bottom < position.bottom + 2 * iHauteur / 100
					 && (leresultat == null || (caract.top >= (leresultat.top - (leresultat.bottom - leresultat.top) / 2) &&
					caract.bottom <= (leresultat.bottom + (leresultat.bottom - leresultat.top) / 2))))
				{
					bcommence = true;
					if (leresultat == null)
					{
						leresultat = new positionMot();
						leTexte = new StringBuilder();
						leresultat.nbocrdebut = caract.nbocr;
					}
					if (caract.left < leresultat.left || leresultat.left == 0)
						leresultat.left = caract.left;

					if (caract.top < leresultat.top || leresultat.top == 0)
						leresultat.top = caract.top;

					if (caract.right > leresultat.right)
						leresultat.right = caract.right;

					if (caract.bottom > leresultat.bottom)
						leresultat.bottom = caract.bottom;

					leresultat.nbocrfin = caract.nbocr;

					leresultat.caracteres.Add(caract);
					leresultat.idPage = this.IdPageEnCour;
					leTexte.Append(caract.text);
				}
				else
				{
					bcommence = false;
				}
			}
			if (leresultat != null)
			{
				leresultat.text = leTexte.ToString();
				// The text is then grown over neighbouring digits, spaces and separators by
				// getMontantComplet. That call returns null when the start is caracts[0].
				leresultat = this.getMontantComplet(leresultat);
			}
			return leresultat;
		}

		//Tolérance pour aller chercher le montant plus loin à cause du cadre à droite
		private positionMot ChaineDessousPiece(positionMot position, bool agressif = false)
		{
			bool bcommence = false;
			positionMot leresultat = null;
			StringBuilder leTexte = null;
			foreach (OCRCaractere caract in caracts)
			{
				bool suitePiece = bcommence && caract.text == '?';
				// Compared with ChaineDessous, the strip starts 1% of the width left of position
				// and 5 below its top. Its right edge is 1% past position, or 16% in agressif
				// mode, and its bottom is 2% or 6% of the page height below position.bottom. Any
				// '?' right after an accepted character is kept, and no amount completion follows.
				if (suitePiece || caract.left > position.left - iLargeur / 100 && caract.right < position.right + (agressif ? 16 : 1) * iLargeur / 100 &&
					caract.top > position.top + 5 && caract.bottom < position.bottom + (agressif ? 6 : 2) * iHauteur / 100
					 && (leresultat == null || (caract.top >= (leresultat.top - (leresultat.bottom - leresultat.top) / 2) &&
					caract.bottom <= (leresultat.bottom + (leresultat.bottom - leresultat.top) / 2))))
				{
					bcommence = true;
					if (leresultat == null)
					{
						leresultat = new positionMot();
						leTexte = new StringBuilder();
						leresultat.nbocrdebut = caract.nbocr;
					}
					if (caract.left < leresultat.left || leresultat.left == 0)
						leresultat.left = caract.left;

					if (caract.top < leresultat.top || leresultat.top == 0)
						leresultat.top = caract.top;

					if (caract.right > leresultat.right)
						leresultat.right = caract.right;

					if (caract.bottom > leresultat.bottom)
						leresultat.bottom = caract.bottom;

					leresultat.nbocrfin = caract.nbocr;

					leresultat.caracteres.Add(caract);
					leTexte.Append(caract.text);
				}
				else
				{
					bcommence = false;
				}
			}
			if (leresultat != null)
				leresultat.text = leTexte.ToString();
			return leresultat;
		}

		/// <summary>
		/// Retourne un tableau de deux string ou la première case contient la chaine à gauche et la seconde la chaine au dessus
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		private string[] chaineAvantchaineDessus(positionMot position)
		{
			string strAvant = "";
			string strDessus = "";
			foreach (OCRCaractere caract in caracts)
			{
				// The left string collects characters that end before the first character of
				// position and lie on its line, with the height widened by half. They are taken in
				// caracts order.
				if (caract.top >= position.caracteres[0].top - ((position.caracteres[0].bottom - position.caracteres[0].top) / 2) &&
					caract.bottom <= position.caracteres[0].bottom + ((position.caracteres[0].bottom - position.caracteres[0].top) / 2)&&
					caract.right < position.caracteres[0].left)
					strAvant += caract.text.ToString();

				// The upper string collects characters that end above the first character and
				// start less than four character heights higher. They must span from ten character
				// widths left of it to twenty widths right of its left edge. For example, a
				// character 10 wide and 20 high at left 500, top 300 takes characters between x
				// 400 and 700 whose top is above 220.
				if (caract.left >=position.caracteres[0].left - (position.caracteres[0].right - position.caracteres[0].left) * 10 && 
					caract.right <= (position.caracteres[0].right-position.caracteres[0].left)*20+position.caracteres[0].left && caract.bottom < position.caracteres[0].top &&
					caract.top > position.caracteres[0].top - 4 * (position.caracteres[0].bottom - position.caracteres[0].top))
					strDessus += caract.text.ToString();
			}

			return new string[] { strAvant, strDessus };
		}

		private positionMot getTexte(positionApprentissage position)
		{
			// positionApprentissage coordinates are percentages of the page and are converted to
			// pixels, so left 25 on a page 2000 wide gives 500.
			return GetTexte(position.left * iLargeur / 100.0, position.top * iHauteur / 100.0, position.right * iLargeur / 100.0, position.bottom * iHauteur / 100.0);
		}

		private positionMot GetTexte(double left, double top, double right, double bottom, int elargissement = 10)
		{
			// The rectangle is grown by elargissement on every side, and a character must lie
			// strictly inside it.
			int gauche = ((int)left) - elargissement;
			int haut = ((int)top) - elargissement;
			int droite = ((int)right) + elargissement;
			int bas = ((int)bottom) + elargissement;

			positionMot texte = null;
			foreach (OCRCaractere caract in caracts)
			{

				if (caract.left > gauche && caract.top > haut && caract.right < droite && caract.bottom < bas)
				{
					// The first character inside that is not a space or '?' fixes the start, and
					// every later one inside moves the end. The span therefore follows caracts
					// order and also covers any characters between them that lie outside the
					// rectangle.
					if (texte == null)
					{
						if (caract.text != ' ' && caract.text != '?')
						{
							texte = new positionMot();
							texte.idPage = this.IdPageEnCour;
							texte.nbocrdebut = caract.nbocr;
							texte.nbocrfin = caract.nbocr;
						}
					}
					else
					{
						texte.nbocrfin = caract.nbocr;
					}
				}
			}
			// Trailing spaces and '?' are trimmed from the end of the span.
			if (texte != null)
				while (texte.nbocrfin >= texte.nbocrdebut && (caracts[texte.nbocrfin].text == ' ' || caracts[texte.nbocrfin].text == '?'))
					texte.nbocrfin--;
			// A span of a single character is rejected in the same way as no match at all.
			if (texte == null || texte.nbocrfin == texte.nbocrdebut)
			{
				return null;
			}
			else
			{
				BRIDATOTalravex.completePosition(texte, this.pageEnCours.caracteres);
			}
			return texte;
		}
		public positionMot[] getSurroundingTexte(positionMot cible)
        {
			// Four boxes the size of cible are placed against its sides, each grown by 10, and the
			// text found is extended to whole words. The result is ordered south, east, north,
			// west. An entry is null when nothing is found or when the text starts at caracts[0].
			positionMot[] retour = new positionMot[4];
			//ouest
			int width = cible.right - cible.left;
			int height = cible.bottom - cible.top;
			int elargissement = 10;
			// For a cible spanning x 100 to 200, the west box runs from x -10 to 100 before
			// GetTexte widens it by another 10.
			int left = cible.left - width - elargissement;
			int top = cible.top;
			int right = cible.left;
			int bottom = cible.bottom;
			positionMot Ouest = new positionMot();
			Ouest = this.getMotComplet(GetTexte(left, top, right, bottom, elargissement));

			//sud
			left = cible.left;
			top = cible.bottom;
			right = cible.right;
			bottom = cible.bottom + height + elargissement;
			positionMot Sud = new positionMot();
			Sud = this.getMotComplet(GetTexte(left, top, right, bottom, elargissement));
			//Est
			left = cible.right;
			top = cible.top;
			right = cible.right + width + elargissement;
			bottom = cible.bottom;
			positionMot Est = new positionMot();
			Est = this.getMotComplet(GetTexte(left, top, right, bottom, elargissement));
			//north
			left = cible.left;
			top = cible.top - height - elargissement;
			right = cible.right;
			bottom = cible.top;
			positionMot North = new positionMot();
			North = this.getMotComplet(GetTexte(left, top, right, bottom, elargissement));

			retour[0] = Sud;
			retour[1] = Est;
			retour[2] = North;
			retour[3] = Ouest;
			return retour;
		}
		public string[] surroundingTexteToString(positionMot[] tableauSurrounding)
        {
			// This expects exactly four entries, as built by getSurroundingTexte, and maps each
			// one to its text or to null.
			string[] retour = new string[4];
			for(int i=0; i<4;i++)
            {
				if (tableauSurrounding[i] != null)
					retour[i] = tableauSurrounding[i].text;
				else
					retour[i] = null;
            }
			return retour;
        }
		//si montant sous forme de chaine
		/// <summary>
		/// Retourne un montant en cherchant dans les caractéres adjacents à celui trouvé par recherche de mot partiel (Possibilité d'avoir des trous)
		/// </summary>
		/// <param name="motPartiel"></param>
		/// <returns></returns>
		private positionMot getMontantComplet(positionMot motPartiel)
		{
			// A partial hit that starts at caracts[0] is treated as not found.
			if (motPartiel == null || motPartiel.nbocrdebut == 0)
				return null;

			positionMot result = new positionMot();
			result.idPage = motPartiel.idPage;
			result.nbocrdebut = motPartiel.nbocrdebut;
			int i = result.nbocrdebut;
			result.caracteres.Add(caracts[i]);
			StringBuilder leTexte = new StringBuilder();
			leTexte.Append(caracts[result.nbocrdebut].text);
			//chiffre avant
			for (; i > 0 && (isDecimal(caracts[i - 1].text) || caracts[i - 1].text == ',' || caracts[i - 1].text == '.' || (i > 1 && caracts[i - 1].text == ' ' && isDecimal(caracts[i - 2].text))); i--)
			{
				result.caracteres.Add(caracts[i - 1]);
				leTexte.Insert(0, caracts[i - 1].text);
			}
			result.nbocrdebut = i;
			//chiffre après
			i = motPartiel.nbocrdebut;
			// The walk then goes right from the original start under the same rule. The bound
			// Count - 2 keeps i + 1 inside caracts.
			for (; i < caracts.Count - 2 && (isDecimal(caracts[i + 1].text) || caracts[i + 1].text == ',' || caracts[i + 1].text == '.' || (i < caracts.Count - 3 && caracts[i + 1].text == ' ' && isDecimal(caracts[i + 2].text))); i++)
			{
				result.caracteres.Add(caracts[i + 1]);
				leTexte.Append(caracts[i + 1].text);
			}
			// Spaces are removed, so "1 234,56" becomes "1234,56". Only text containing ',' or '.'
			// is taken as an amount; otherwise the original hit is returned unchanged.
			string leString = leTexte.ToString().Replace(" ", "");
			if (leString.Contains('.') || leString.Contains(','))
			{
				result.nbocrfin = i;
				result.text = leString;

				// The box keeps the hit's left, top and bottom and takes its right edge from the
				// last character reached.
				result.left = motPartiel.left;
				result.top = motPartiel.top;
				result.bottom = motPartiel.bottom;
				result.right = caracts[i].right;

				return result;
			}
			return motPartiel;
		}
		/// <summary>
		/// Retourne un mot en cherchant dans les caractéres adjacents à celui trouvé par recherche de mot partiel (Faute de frappe)
		/// </summary>
		/// <param name="motPartiel"></param>
		/// <returns></returns>
		private positionMot getMotComplet(positionMot motPartiel)
		{
			if (motPartiel == null || motPartiel.nbocrdebut == 0)
				return null;

			positionMot result = new positionMot();
			result.idPage = IdPageEnCour;
			result.nbocrdebut = motPartiel.nbocrdebut;
			int i = result.nbocrdebut;
			result.caracteres.Add(caracts[i]);
			StringBuilder leTexte = new StringBuilder();
			leTexte.Append(caracts[result.nbocrdebut].text);
			//chiffre avant
			for (; i > 0 && caracts[i - 1].text != ' ' && caracts[i - 1].text != '?'; i--)
			{
				result.caracteres.Add(caracts[i - 1]);
				leTexte.Insert(0, caracts[i - 1].text);
			}
			result.nbocrdebut = i;
			//chiffre après
			i = motPartiel.nbocrdebut;
			for (; i < caracts.Count - 2 && (caracts[i + 1].text != ' ' && caracts[i + 1].text != '?'); i++)
			{
				result.caracteres.Add(caracts[i + 1]);
				leTexte.Append(caracts[i + 1].text);
			}
			// Unlike getMontantComplet, this method always returns the grown word, with nbocrfin
			// set to the last character reached.
			result.nbocrfin = i;
			result.text = leTexte.ToString();

			result.left = motPartiel.left;
			result.top = motPartiel.top;
			result.bottom = motPartiel.bottom;
			result.right = caracts[i].right;
			return result;
		}

		//si montant sous forme de chaine
		private positionMotPiece getPieceComplete(positionMotPiece motPartiel)
		{
			if (motPartiel == null || motPartiel.nbocrdebut == 0)
				return null;

			if (motPartiel.caracteres.Count > 1)
			{
				// When the hit begins with 'N' or 'n' followed by the character with code 176, the
				// start moves past those two and past one following space, '?' or tab, so reading
				// begins at the number.
				if (Char.ToUpper(motPartiel.caracteres[0].text) == 'N' && motPartiel.caracteres[1].text == 176)
				{
					int offset = 0;
					if (motPartiel.caracteres.Count > 2 && (motPartiel.caracteres[2].text == ' ' || motPartiel.caracteres[2].text == '?' || motPartiel.caracteres[2].text == '\t'))
					{
						offset++;
					}
					// With more than two characters, the new start is the third character's index,
					// plus one if it is a separator. For example, "N° 123" with 'N' at index 40
					// gives 42, then 43. Otherwise the start is the index right after the second
					// character.
					motPartiel.nbocrdebut = (motPartiel.caracteres.Count > 2 ? motPartiel.caracteres[2].nbocr : motPartiel.caracteres[1].nbocr + 1) + offset;

					// The shifted start may fall past the end of caracts, in which case nothing is
					// returned.
					if (motPartiel.nbocrdebut >= caracts.Count)
						return null;
					motPartiel.left = caracts[motPartiel.nbocrdebut].left;

				}
			}


			positionMotPiece result = new positionMotPiece();

			result.idPage = IdPageEnCour;
			result.nbocrdebut = motPartiel.nbocrdebut;
			int i = result.nbocrdebut;
			result.caracteres.Add(caracts[i]);
			StringBuilder leTexte = new StringBuilder();
			leTexte.Append(caracts[result.nbocrdebut].text);
			//chiffre avant
			while (i > 0 && caracts[i - 1].text != '?' && caracts[i - 1].text != '\t' && caracts[i - 1].text != 176)
			{
				if (caracts[i - 1].text == ' ')
				{
					if (!(i > 1 && isDecimal(caracts[i - 2].text)))
					{
						break;
					}
					i--;
				}
				else
				{
					result.caracteres.Insert(0, caracts[i - 1]);
					leTexte.Insert(0, caracts[i - 1].text);
					i--;
				}
			}


			//Puis après
			bool dessinerArriere = false;
			// First, everything is copied up to, but not including, the hit's original last
			// character, spaces included, stopping at '?'. dessinerArriere records whether a space
			// was met on the way.
			i = result.nbocrdebut;
			while (i < caracts.Count - 2 && caracts[i + 1].nbocr != motPartiel.nbocrfin && caracts[i + 1].text != '?')
			{
				if (caracts[i + 1].text == ' ')
				{
					dessinerArriere = true;
				}
				result.caracteres.Add(caracts[i + 1]);
				leTexte.Append(caracts[i + 1].text);
				i++;
			}

			// The walk then continues until '?' or a tab. A space is crossed only if the next
			// character is a digit or already appears in the result, and it is written into the
			// text only when the hit itself held a space.
			while (i < caracts.Count - 2 && caracts[i + 1].text != '?' && caracts[i + 1].text != '\t')
			{
				if (caracts[i + 1].text == ' ')
				{

					if (i < caracts.Count - 3 && (isDecimal(caracts[i + 2].text) || result.caracteres.Any(T => T.text == caracts[i + 2].text)))
					{
						if (dessinerArriere)
						{
							result.caracteres.Add(caracts[i + 1]);
							leTexte.Append(caracts[i + 1].text);
						}
						i++;
					}
					else
						break;
				}
				else
				{
					result.caracteres.Add(caracts[i + 1]);
					leTexte.Append(caracts[i + 1].text);
					i++;
				}
			}

			// Leading characters that are not ASCII letters or digits are trimmed, always keeping
			// at least one.
			while (result.caracteres.Count > 1 && (!isCar(result.caracteres[0].text)))
			{
				result.caracteres.RemoveAt(0);
				leTexte.Remove(0, 1);
			}

			result.nbocrfin = i;
			result.text = leTexte.ToString();
			result.left = motPartiel.left;
			result.top = motPartiel.top;
			result.bottom = motPartiel.bottom;
			result.right = caracts[i].right;
			// The keyword match data is carried over from the partial hit.
			result.motClef = motPartiel.motClef;
			result.nberreur = motPartiel.nberreur;
			result.nboccur = motPartiel.nboccur;
			result.nbsep = motPartiel.nbsep;
			result.motcle = motPartiel.motcle;
			return result;
		}
		public static void completePosition(positionMot Mot, IList<OCRCaractere> ocrChars)
        {
			// Both nbocrdebut and nbocrfin must be valid indexes in ocrChars, inclusive. Left and
			// right are the outer edges of the first and last characters; top comes from the first
			// and bottom from the last.
			Mot.caracteres = new List<OCRCaractere>();
			StringBuilder textBuilder = new StringBuilder(Mot.nbocrfin - Mot.nbocrdebut + 1);
			for (int cpt = Mot.nbocrdebut; cpt <= Mot.nbocrfin; cpt++)
			{
				Mot.caracteres.Add(ocrChars[cpt]);
				textBuilder.Append(ocrChars[cpt].text);
			}
			Mot.text = textBuilder.ToString();
			Mot.left = ocrChars[Mot.nbocrdebut].left;
			Mot.top = ocrChars[Mot.nbocrdebut].top;

			if (ocrChars[Mot.nbocrfin].left < Mot.left)
				Mot.left = ocrChars[Mot.nbocrfin].left;

			Mot.right = ocrChars[Mot.nbocrfin].right;
			if (Mot.right < ocrChars[Mot.nbocrdebut].right)
				Mot.right = ocrChars[Mot.nbocrdebut].right;

			Mot.bottom = ocrChars[Mot.nbocrfin].bottom;
		}
		public static List<positionMot> getInfoNumPage(OCRCaractere[] lesCaracts, int idPage)
		{
			//lines of interest
			string caractsToText = string.Join("", lesCaracts.Select(T => T.text == '?' ? ' ' : T.text).ToArray());
			List<positionMot> info = new List<positionMot>();
			Regex digit = new Regex("[0-9]+");
			// This matches "Page" or "PAGE" with an optional 's', ':' and "N°" before a number,
			// such as "Page : 2".
			MatchCollection pagesSimples = Regex.Matches(caractsToText, "([Pp](age|AGE)[s|S]?[\\s]*[:]?[nN]?\\s?°?){1}\\s*[0-9]+");
			// This also requires a second number after '/', whitespace or "sur", such as "Page
			// 2/5" or "PAGE 2 sur 5".
			MatchCollection pagesInProximities = Regex.Matches(caractsToText, "([Pp](age|AGE)[s|S]?\\s*[:]?[nN]?\\s?°?)\\s*(([0-9]+(/|\\s|sur|SUR)+[0-9]+)){1}");

			foreach (Match pageInProximity in pagesInProximities)
			{
				MatchCollection subMatches = digit.Matches(pageInProximity.Value);
				int nbPagesMax = 0;
				// A missing or unreadable second number leaves the total at 0, which means
				// unknown.
				if (subMatches.Count < 2 || !int.TryParse(subMatches[1].Value, out nbPagesMax))
					nbPagesMax = 0;
				int noPage;
				// The page number must be below 50. A known total must be at least that number and
				// below 50, so "Page 3/2" is dropped and "Page 2/5" is kept.
				if (int.TryParse(subMatches[0].Value, out noPage) && noPage < 50)
				{
					if ((nbPagesMax != 0 && nbPagesMax >= noPage && nbPagesMax < 50) || nbPagesMax == 0)
					{
						positionMot mot = new positionMot
						{
							idPage = idPage,
							text = pageInProximity.Value,
							nbocrdebut = lesCaracts[pageInProximity.Index].nbocr,
							nbocrfin = lesCaracts[pageInProximity.Index + pageInProximity.Length - 1].nbocr
						};
						BRIDATOTalravex.completePosition(mot, lesCaracts);
						mot.text = mot.text.Replace("?", " ");
						info.Add(mot);
					}
				}
			}
			
			// "Page 2/5" also matches the plain pattern as "Page 2", so it is reported by both
			// loops.
			foreach (Match pageSimple in pagesSimples)
			{
				int noPage;
				if (int.TryParse(digit.Match(pageSimple.Value).Value, out noPage) && noPage < 50)
				{
					positionMot mot = new positionMot
					{
						idPage = idPage,
						text = pageSimple.Value,
						nbocrdebut = lesCaracts[pageSimple.Index].nbocr,
						nbocrfin = lesCaracts[pageSimple.Index + pageSimple.Length - 1].nbocr
					};
					BRIDATOTalravex.completePosition(mot,lesCaracts);
					mot.text = mot.text.Replace("?", " ");
					info.Add(mot);
				}
			}
			// When nothing is found, a single entry with text "null" and page 0 is returned, so
			// the list is never empty.
			if(info.Count==0)
            {
				positionMot mot = new positionMot
				{
					idPage = 0,
					text = "null"
				};
				info.Add(mot);
			}
			return info;
		}
		public static List<positionMot> getInfoNumPageRattrapage(OCRCaractere[] lesCaracts, int idPage)
		{
			//lines of interest
			string caractsToText = string.Join("", lesCaracts.Select(T => T.text == '?' ? ' ' : T.text).ToArray());
			List<positionMot> info = new List<positionMot>();
			// This matches bare "n/m" or "n sur m" with a total of one or two digits followed by
			// whitespace, such as "2 / 5 ".
			MatchCollection pureCombinaison = Regex.Matches(caractsToText, "[0-9]+[\\s]*(/|sur|SUR)+[\\s]*[0-9][0-9]?[\\s]+");
			MatchCollection dates = Regex.Matches(caractsToText, "[0-9]+/[0-9]+/[0-9]+");

			foreach (Match comb in pureCombinaison)
			{
				bool isDate = false;
				// A match whose text, with spaces removed, lies inside any n/n/n sequence is
				// skipped as a date.
				foreach (Match date in dates)
				{
					if (date.Value.Contains(comb.Value.Replace(" ", "")))
					{
						isDate = true;
						break;
					}
				}
				if (!isDate)
				{
					string texte = comb.Value;
					// "sur" is turned into '/' before splitting. The surrounding spaces stay and
					// are accepted by int.TryParse.
					texte = comb.Value.Replace("sur", "/").Replace("SUR", "/");
					string[] split = texte.Split('/');
					int num;
					int max;
					if (!int.TryParse(split[0], out num) || !int.TryParse(split[1], out max))
						continue;
					// The number must not exceed the total or 50, so "3/2" is dropped.
					if (num <= max && num <= 50)
					{
						positionMot mot = new positionMot
						{
							idPage = idPage,
							text = texte,
							nbocrdebut = lesCaracts[comb.Index].nbocr,
							nbocrfin = lesCaracts[comb.Index + comb.Length - 1].nbocr
						};
						BRIDATOTalravex.completePosition(mot, lesCaracts);
						mot.text = mot.text.Replace("?", " ");
						
						info.Add(mot);
					}
				}
			}
			// As in getInfoNumPage, an empty search gives one placeholder with text "null" and
			// page 0.
			if (info.Count == 0)
			{
				positionMot b = new positionMot
				{
					idPage = 0,
					text = "null"
				};
				info.Add(b);
			}
			return info;
		}
	}

}
