/*
 * Base class whose disposal releases data held in the instance's own fields by reflection:
 * DataTable and DataSet fields are disposed, List<String> fields are cleared, and each such field
 * is then set to null. Dispose() runs this cleanup, while the finalizer only marks the instance as
 * released. Any exception thrown during cleanup is caught and appended to a text file in the
 * application's base directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace BLL
{
    public class BllDisposable : IDisposable
    {
        /// <summary>
        /// Once set, later Dispose calls do nothing; if cleanup throws, it stays false, so a later
        /// call retries the whole pass.
        /// </summary>
        private Boolean isReleased;
        public BllDisposable()
        {
        }

        /// <summary>
        /// The finalizer still runs later, but finds isReleased already set and does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Fields are read from this.GetType(), so fields declared by derived classes are included.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            try
            {
                if (!isReleased)
                {
                    if (disposing)
                    {
                        // Only fields whose declared type is exactly DataTable, DataSet or
                        // List<String> are handled. Static fields are left alone, as other instances
                        // share them. Private fields of base classes are not
                        // returned for the runtime type.
                        foreach (FieldInfo field in (new List<FieldInfo>(this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))))
                        {
                            #region 释放DataTable
                            if (field?.FieldType == typeof(DataTable) && field.GetValue(this) != null)
                            {
                                object result = field?.FieldType.GetMethod("Dispose").Invoke(field.GetValue(this), null);
                                // Nulling the field makes a second pass over it skip it.
                                field?.SetValue(this, null);
                            }
                            #endregion

                            #region 释放DataSet
                            if (field?.FieldType == typeof(DataSet))
                            {
                                if (field.GetValue(this) != null)
                                {
                                    object result = field?.FieldType.GetMethod("Dispose").Invoke(field.GetValue(this), null);
                                    field?.SetValue(this, null);
                                }

                            }
                            #endregion

                            #region 释放List
                            // The list is emptied rather than disposed, so any other holder of the
                            // same list object also sees it empty.
                            if (field?.FieldType == typeof(List<String>))
                            {
                                if (field.GetValue(this) != null)
                                {
                                    object result = field?.FieldType.GetMethod("Clear").Invoke(field.GetValue(this), null);
                                    field?.SetValue(this, null);
                                }

                            }
                            #endregion
                        }

                    }

                    // Reached only if every field in the loop was handled without an exception.
                    isReleased = true;
                }
            }
            catch (Exception e)
            {
                String ex = e.Message + Environment.NewLine + e.StackTrace;
                // The exception is not rethrown.
                File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Bll异常.txt", ex);
            }
        }

        ~BllDisposable()
        {
            // Passing false skips the field loop and only sets isReleased.
            Dispose(false);
        }
    }
}
