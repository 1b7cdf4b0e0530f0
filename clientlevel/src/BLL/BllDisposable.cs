/*
 * Releases the data-holding fields of a derived object by reflection when Dispose is called. Each
 * instance field of the runtime type is checked: one declared exactly as DataTable or DataSet is
 * disposed and nulled, a List<string> is cleared and nulled, and any array field is nulled. A
 * disposed flag stops repeat work once a pass finishes. Any exception is appended to
 * exceptionlog.txt in the application base directory and is not rethrown.
 */
using System;
using System.Reflection;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Oracle.ManagedDataAccess.Client;

namespace BLL
{
    public class BllDisposable : IDisposable
    {
        private bool disposed;

        public BllDisposable()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // Dispose of managed resources
                        foreach (FieldInfo field in GetType()
                            .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        {
                            // The type test is exact, so a field declared as object, or as a
                            // subclass of DataTable or DataSet, is skipped.
                            if (field?.FieldType == typeof(DataTable))
                            {
                                if (field.GetValue(this) != null)
                                {
                                    field?.FieldType.GetMethod("Dispose").Invoke(field.GetValue(this), null);
                                    field?.SetValue(this, null);
                                }
                            } if (field?.FieldType == typeof(DataSet))
                            {
                                if (field.GetValue(this) != null)
                                {
                                    field?.FieldType.GetMethod("Dispose").Invoke(field.GetValue(this), null);
                                    field?.SetValue(this, null);
                                }
                            } if (field?.FieldType == typeof(List<string>))
                            {
                                if ((field.GetValue(this) != null))
                                {
                                    field?.FieldType.GetMethod("Clear").Invoke(field.GetValue(this), null);
                                    field?.SetValue(this, null);
                                }
                            } if (Convert.ToBoolean(field?.FieldType.IsArray))
                            {
                                if ((field.GetValue(this) != null))
                                {
                                    // Only the array reference is dropped; its elements are left
                                    // untouched.
                                    field?.SetValue(this, null);
                                }
                            }
                        }
                    }
                    // Reached only when the whole loop finishes, so after an exception the flag
                    // stays false and a later call tries again.
                    disposed = true;
                }
            }
            catch (Exception ex)
            {
                var lcErrormessage = ex.Message + Environment.NewLine + ex.StackTrace;

                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "exceptionlog.txt", lcErrormessage);
            }
        }

        ~BllDisposable()
        {
            // With disposing false no field is touched, and only the flag is set.
            Dispose(false);
        }

    }
}
