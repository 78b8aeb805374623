using System;
using System.Collections.Generic;
using System.Data;
using BraraRio.DataCrownCap;

namespace BraraRio.Extensions.DataBase
{
    /// <summary>
    /// Erweiterungen für Datenbankverbindungen: Transaktionen steuern und laufende Nummern einer Tabelle erneuern.
    /// </summary>
    public static class DataBaseExtensions
    {
        /// <summary>
        /// Start beginnt eine Transaktion, Commit und Rollback beenden die laufende.
        /// Gibt die danach laufende Transaktion zurück (null nach Commit oder Rollback).
        /// </summary>
        public static IDbTransaction PerformTransaction(this IDbConnection connection, Transactions action, IDbTransaction transaction)
        {
            switch (action)
            {
                case Transactions.Start:
                    if (transaction != null)
                        throw new InvalidOperationException("Es läuft bereits eine Transaktion.");
                    return connection.BeginTransaction();
                case Transactions.Commit:
                    transaction.Commit();
                    return null;
                default:
                    transaction.Rollback();
                    return null;
            }
        }

        /// <summary>
        /// Nummeriert die erste Spalte (die Id) der Tabelle in der Reihenfolge sortOrder neu, von 1 an lückenlos.
        /// Erst werden alle Ids negativ gesetzt, damit sich alte und neue Nummern nicht überschneiden.
        /// </summary>
        public static void RefreshTableIds(this IDbConnection connection, string tableName, string sortOrder, IDbTransaction transaction)
        {
            string idColumn;
            var ids = new List<object>();

            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = "SELECT * FROM " + tableName + (String.IsNullOrEmpty(sortOrder) ? "" : " ORDER BY " + sortOrder);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    idColumn = reader.GetName(0);
                    while (reader.Read())
                        ids.Add(reader.GetValue(0));
                }
            }

            for (int pass = 0; pass < 2; pass++)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    using (IDbCommand cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        cmd.CommandText = "UPDATE " + tableName + " SET [" + idColumn + "] = @neu WHERE [" + idColumn + "] = @alt";
                        AddParameter(cmd, "@neu", pass == 0 ? -(i + 1) : i + 1);
                        AddParameter(cmd, "@alt", pass == 0 ? ids[i] : -(i + 1));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            cmd.Parameters.Add(parameter);
        }
    }
}
