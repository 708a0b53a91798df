/*
 * Builds a run of HTML table rows as one string, using a fluent API over a single StringBuilder.
 * The _rowOpen flag enforces the call order BeginRow, then cells, then EndRow. Opening a row
 * twice, or adding a cell when no row is open, throws InvalidOperationException. Cell content and
 * attribute values pass through EditionHtmlEncodeur.Html unless a raw variant is used, and
 * attributes are written in single quotes. ToString closes a row left open before returning the
 * text.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using System;
using System.Text;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    internal sealed class EditionTableHtmlBuilder
    {
        private readonly StringBuilder _sb;
        /// <summary>
        /// True between BeginRow and EndRow; every cell method checks it through EnsureRowOpen.
        /// </summary>
        private bool _rowOpen;

        public EditionTableHtmlBuilder(int capacity = 4096)
        {
            _sb = new StringBuilder(capacity);
        }

        public EditionTableHtmlBuilder BeginRow(string cssClass = null)
        {
            if (_rowOpen)
                throw new InvalidOperationException("Une ligne HTML est déjà ouverte.");

            _sb.Append("<tr");
            AppendAttribute("class", cssClass);
            _sb.AppendLine(">");
            _rowOpen = true;
            return this;
        }

        /// <summary>
        /// Calling EndRow with no open row does nothing, so closing twice has no effect.
        /// </summary>
        public EditionTableHtmlBuilder EndRow()
        {
            if (_rowOpen)
            {
                _sb.AppendLine("</tr>");
                _rowOpen = false;
            }

            return this;
        }

        /// <summary>
        /// Null content gives an empty cell. With encode set to false, the text is inserted as it
        /// is, so the caller must pass well-formed markup.
        /// </summary>
        public EditionTableHtmlBuilder AddCell(
            string content,
            string cssClass = null,
            int colspan = 1,
            int rowspan = 1,
            bool encode = true,
            bool nowrap = false)
        {
            EnsureRowOpen();

            _sb.Append("<td");
            AppendAttribute("class", cssClass);
            AppendSpanAttributes(colspan, rowspan);
            if (nowrap)
                _sb.Append(" style='white-space:nowrap'");
            _sb.Append(">");
            string s = content ?? string.Empty;
            _sb.Append(encode ? EditionHtmlEncodeur.Html(s) : s);
            _sb.AppendLine("</td>");

            return this;
        }

        /// <summary>
        /// Unencoded cell for markup the caller has already built and escaped.
        /// </summary>
        public EditionTableHtmlBuilder AddRawCell(string html, string cssClass = null, int colspan = 1, int rowspan = 1)
        {
            return AddCell(html, cssClass, colspan, rowspan, encode: false);
        }

        public EditionTableHtmlBuilder AddEmptyCell(string cssClass = null, int colspan = 1, int rowspan = 1)
        {
            return AddCell(string.Empty, cssClass, colspan, rowspan, encode: false);
        }

        /// <summary>
        /// Formats the amount with EditionMontantsFormatteur.Formater for the given style, so a
        /// hidden zero still produces a cell, just an empty one.
        /// </summary>
        public EditionTableHtmlBuilder AddAmountCell(
            decimal montant,
            BRIDATOEnumEditionStyleMontant style,
            string cssClass = null,
            int colspan = 1,
            int rowspan = 1)
        {
            string s = EditionMontantsFormatteur.Formater(montant, style);
            return AddCell(s, cssClass, colspan, rowspan, encode: true);
        }

        /// <summary>
        /// Opens and closes its own row, so it must be called with no row open, or BeginRow throws.
        /// </summary>
        public EditionTableHtmlBuilder AddGapRow(int colspan, string rowClass = null)
        {
            string cls = string.IsNullOrWhiteSpace(rowClass) ? "row-gap" : rowClass;

            BeginRow(cls);
            AddEmptyCell(null, colspan, 1);
            EndRow();
            return this;
        }

        /// <summary>
        /// The message is encoded before the em tags are added, and the whole string is then
        /// inserted raw. This keeps the tags while escaping the message text.
        /// </summary>
        public EditionTableHtmlBuilder AddEmptyStateRow(int colspan, string message, string rowClass = null, string cellClass = null)
        {
            string trClass = string.IsNullOrWhiteSpace(rowClass) ? "row-empty" : rowClass;
            string tdClass = string.IsNullOrWhiteSpace(cellClass) ? "col-empty" : cellClass;

            BeginRow(trClass);
            AddRawCell("<em>" + EditionHtmlEncodeur.Html(message ?? string.Empty) + "</em>", tdClass, colspan, 1);
            EndRow();
            return this;
        }

        /// <summary>
        /// Closes an open row as a side effect, so adding cells after ToString throws until
        /// BeginRow is called again.
        /// </summary>
        public override string ToString()
        {
            if (_rowOpen)
                EndRow();

            return _sb.ToString();
        }

        private void EnsureRowOpen()
        {
            if (!_rowOpen)
                throw new InvalidOperationException("Aucune ligne HTML n'est ouverte.");
        }

        /// <summary>
        /// Null, empty or whitespace values leave the attribute out entirely.
        /// </summary>
        private void AppendAttribute(string name, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            _sb.Append(' ');
            _sb.Append(name);
            _sb.Append("='");
            _sb.Append(EditionHtmlEncodeur.Html(value));
            _sb.Append("'");
        }

        /// <summary>
        /// A span of 1 or less, including zero and negative values, writes no attribute.
        /// </summary>
        private void AppendSpanAttributes(int colspan, int rowspan)
        {
            if (colspan > 1)
            {
                _sb.Append(" colspan='");
                _sb.Append(colspan);
                _sb.Append("'");
            }

            if (rowspan > 1)
            {
                _sb.Append(" rowspan='");
                _sb.Append(rowspan);
                _sb.Append("'");
            }
        }

        /// <summary>
        /// A null or empty list adds nothing; otherwise each amount gets its own cell with the same
        /// style and class.
        /// </summary>
        public EditionTableHtmlBuilder AddAmountCells(
            BRIDATOEnumEditionStyleMontant style,
            string cssClass = null,
            params decimal[] montants)
        {
            if (montants == null || montants.Length == 0)
                return this;

            for (int i = 0; i < montants.Length; i++)
                AddAmountCell(montants[i], style, cssClass, 1, 1);

            return this;
        }

        /// <summary>
        /// A count of zero or less adds no cells.
        /// </summary>
        public EditionTableHtmlBuilder AddEmptyCells(int count, string cssClass = null)
        {
            for (int i = 0; i < count; i++)
                AddEmptyCell(cssClass, 1, 1);

            return this;
        }
    }
}
