using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BraraRio.Browser.Logic
{
    /// <summary>
    /// Die Einstellungen der berechneten Spalten einer Ansicht. Das Original liest sie aus den Spalten der
    /// Ansicht; die Arbeitskopie (GetInstance) nimmt die Änderungen des Dialogs auf, bis Commit sie in die
    /// Spalten der Ansicht schreibt.
    /// </summary>
    internal class GlobalColumns : IEnumerable
    {
        private static readonly ConditionalWeakTable<View, GlobalColumns> _instances = new ConditionalWeakTable<View, GlobalColumns>();
        private readonly List<GlobalColumnSettings> _settings = new List<GlobalColumnSettings>();

        /// <summary>Neu aus den Spalten der Ansicht gelesen: eine Einstellung je berechneter Spalte.</summary>
        public static GlobalColumns GetOriginalInstance(View view)
        {
            GlobalColumns columns = new GlobalColumns();
            if (view.Columns != null)
                foreach (Column column in view.Columns.AllColumns.Where(c => c.Calc))
                    columns._settings.Add(new GlobalColumnSettings(column));
            return columns;
        }

        public static GlobalColumns GetInstance(View view)
        {
            return GetInstance(view, false);
        }

        /// <summary>Die Arbeitskopie der Ansicht; reload liest sie neu aus den Spalten der Ansicht.</summary>
        public static GlobalColumns GetInstance(View view, bool reload)
        {
            GlobalColumns columns;
            if (reload || !_instances.TryGetValue(view, out columns))
            {
                _instances.Remove(view);
                columns = GetOriginalInstance(view);
                _instances.Add(view, columns);
            }
            return columns;
        }

        public void Add(GlobalColumnSettings settings)
        {
            this._settings.Add(settings);
        }

        /// <summary>Entfernt die Einstellungen der Spalte gleichen Namens im Grid.</summary>
        public void Remove(GlobalColumnSettings settings)
        {
            this._settings.RemoveAll(s => s.AliasOrDisplayMember == settings.AliasOrDisplayMember);
        }

        /// <summary>Die Einstellungen der Spalte (nach ihrem Namen im Grid), null wenn keine.</summary>
        public GlobalColumnSettings SearchColumn(Column column)
        {
            string name = column is GlobalColumnSettings ? ((GlobalColumnSettings)column).AliasOrDisplayMember : column.Key;
            return this._settings.FirstOrDefault(s => s.AliasOrDisplayMember == name);
        }

        public GlobalColumnSettings SearchColumn(Func<GlobalColumnSettings, bool> predicate)
        {
            return this._settings.FirstOrDefault(predicate);
        }

        /// <summary>
        /// Schreibt die berechneten Spalten in die Spalten der Ansicht: Überschrift und Formel unter ihrem
        /// Namen im Grid; eine neue Spalte kommt hinten an.
        /// </summary>
        public void Commit(View view)
        {
            if (view.Columns == null)
                view.Columns = new Columns();
            foreach (GlobalColumnSettings settings in this._settings.Where(s => s.Calc))
            {
                Column column = view.Columns.AllColumns.FirstOrDefault(c => c.Key == settings.AliasOrDisplayMember);
                if (column == null)
                    view.Columns.Add(column = new Column(settings.AliasOrDisplayMember, null, DataTypes.Double) { Position = NextPosition(view) });
                column.Caption = settings.Caption;
                column.Formula = settings.Formula;
            }
        }

        /// <summary>Die Stelle hinter den Spalten der Ansicht (ohne eigene Spalten: hinter denen des Grids).</summary>
        private static int NextPosition(View view)
        {
            if (view.Columns.Count > 0)
                return view.Columns.AllColumns.Max(c => c.Position) + 1;
            return view.GridRows == null || view.GridRows.Band == null ? 0 : view.GridRows.Band.Columns.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return this._settings.GetEnumerator();
        }
    }
}
