/*
 * Runs four Oracle lookups over the connection held in a clientlevel.Cliole object: whether a form
 * code has a valid registration record for e-sign, whether a state, city and pincode combination
 * is active at CDSL, the nominee proof list, and the ekyc help parameters for a firm. Each method
 * needs gcConn already open and turns down a 32-bit process on a 64-bit OS unless tlCalledfromccm
 * is set. It then binds parameters by name, fills a DataTable through the adapter stored in
 * moDataadapter, and reports through gcErrormessage. Except for ValidateCdslPin with lbShowerror
 * false, the finally blocks dispose and null gcConn and moDataadapter, so the caller must set up a
 * fresh open connection before each call. Exceptions are logged through WriteToErrorLog and become
 * a false or null result rather than being rethrown.
 */
namespace NewEkyc {
	using global::System;
	using global::System.Data;
	using global::System.Reflection;
	using global::System.Text;
	using global::System.Text.RegularExpressions;
	using global::System.Threading;

	public class EkycData : global::BLL.BllDisposable {

		/// <summary>
		/// Turns a null string into DBNull.Value so the Oracle parameter binds SQL NULL; any
		/// non-null string is passed through as is.
		/// </summary>
		private static object DbValue(string tcValue) {
			return (object)tcValue ?? DBNull.Value;
		}

		/// <summary>
		/// Returns true when at least one v_form_tran row matches the form code, and false on no
		/// match, on a failed precondition or on an exception. Only the last of these also fills
		/// gcErrormessage with an error.
		/// </summary>
		public bool getEsignstatus(clientlevel.Cliole loLdcommon, int tnAngleselection, int tnOption, string tcFormcode) {
			bool esignstatus = false;

			// These checks sit before the try, so returning here skips the finally and leaves
			// gcConn and moDataadapter in place on loLdcommon.
			if (loLdcommon.gcConn.State != ConnectionState.Open) {
				loLdcommon.gcErrormessage = "Connection is not open";
				return false;
			}


			// A 32-bit process on a 64-bit OS is turned down; the connection is closed but, being
			// outside the try, not disposed.
			if (Environment.Is64BitOperatingSystem) {
				if (!Environment.Is64BitProcess) {
					loLdcommon.gcErrormessage = "Operation not permitted under this Platform architecture, plz retry in x64 architecture";

					if (loLdcommon.gcConn.State == ConnectionState.Open) {
						loLdcommon.gcConn.Close();
					}

					return false;
				}
			}
			try {


				// Keeps rows that are not deleted, have c3 of E or P in either case, rm00 of
				// VALID, i3 of Registration Form, and z2 equal to the bound form code.
				var lcCmdtext ="select * from v_form_tran where deleted!='Y'";
				lcCmdtext += " and nvl(c3,'') in ('E','e','P','p')";
				lcCmdtext +=" and nvl(rm00,'')='VALID'";
				lcCmdtext +=" and nvl(i3,'') in('Registration Form')";
				lcCmdtext +=  " and nvl(z2,'')=:formcode";

				var loCommand = new global::Oracle.ManagedDataAccess.Client.OracleCommand(lcCmdtext, loLdcommon.gcConn);
				loCommand.BindByName = true;
				// The form code is padded with trailing spaces to ten characters, for example
				// "AB12" plus six spaces. PadRight never truncates, so a longer code is sent
				// unchanged. A null tcFormcode throws here and ends in the catch.
				loCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("formcode", tcFormcode.PadRight(10, ' ')));

				// The adapter is kept on loLdcommon so the finally block can dispose it whichever
				// path exits.
				loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(loCommand);

				DataTable Tbl = new DataTable();

				loLdcommon.moDataadapter.Fill(Tbl);

				if (Tbl.Rows.Count > 0) {
					esignstatus = true;
				}
//CLOSE THE CONNECTION
				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}
//Close of Close the Connection----------		   

				Tbl?.Rows?.Clear();
				Tbl?.Dispose();
				Tbl = null;
				lcCmdtext = null;

				return esignstatus;
			}
			catch (Exception ex) {
				int num = 0;

				if (Regex.IsMatch(ex.StackTrace, "line (\\d+)")) {
					if (Regex.Match(ex.StackTrace, "line (\\d+)").Index > 0) {
						num = Convert.ToInt32(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value);
					}
				}

				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}

				loLdcommon.gcErrormessage = "Error occured while Fetching the Form status for offline E-sign check / Error.No. : " + ex.Message + "Method Name: " + MethodBase.GetCurrentMethod().Name + "Line No :" + num.ToString();

				// The last argument is a fixed label here, while ValidateCdslPin and
				// getEkycHelpdetails pass the SQL text that was being run.
				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "CONNECT/GETACCNAME");


				return false;
			}
			finally {
				// Runs after both the try's return and the catch's. Nulling gcConn means a later
				// call on the same loLdcommon fails unless a new connection is assigned first.
				loLdcommon.moDataadapter?.Dispose();
				loLdcommon.moDataadapter = null;
				loLdcommon.gcConn?.Dispose();
				loLdcommon.gcConn = null;
			    }
			}


        /// <summary>
        /// Returns the matching state, city and pincode rows. It returns null when the pin query
        /// finds nothing or an exception occurs. When a NAMS caller's user is not permitted, the
        /// pin query is skipped and an empty DataTable with no columns is returned instead of null.
        /// lbShowerror false leaves the connection open and undisposed so the caller can keep using
        /// it.
        /// </summary>
        public DataTable ValidateCdslPin(clientlevel.Cliole loLdcommon, int tnAngleselection, string tcState, string tcCity, string tcPincode, string tcCallingfrom, string tcClientcode, bool lbShowerror = true) {
            // Holds whichever SQL text was built last so the catch can log the statement that
            // failed.
            string c = string.Empty;
            bool NamsProvidustOkFlg = false;
            if (loLdcommon.gcConn.State != ConnectionState.Open) {
                loLdcommon.gcErrormessage = "Connection is not open";
                return null;
            }


            if (Environment.Is64BitOperatingSystem) {
                if (!Environment.Is64BitProcess) {
                    loLdcommon.gcErrormessage = "Operation not permitted under this Platform architecture, plz retry in x64 architecture";

                    if (loLdcommon.gcConn.State == ConnectionState.Open) {
                        loLdcommon.gcConn.Close();
                    }

                    return null;
                }
            }
            try {
                
                
               
                // The caller name is compared in upper case, so "nams" and "Nams" both take this
                // branch. A null tcCallingfrom throws and is handled by the catch.
                if (tcCallingfrom.ToUpper() == "NAMS") {
                    var TblUser = new DataTable();
                
				    var lcCmdTxtUser = "select nvl(co1,'') as co1 from v_appuser ";
				        // Matches firm number joined with employee code against firm number joined
				        // with login name for undeleted users whose trimmed client_code equals the
				        // bound client code.
				        lcCmdTxtUser += " where firmnumber || employee_code in ";
				        lcCmdTxtUser += " (select firmnumber || login_name from v_users ";
				        lcCmdTxtUser += "   where trim(client_code) =:clientcode and deleted='N')";
				    c = lcCmdTxtUser;

				    var loUserCommand = new global::Oracle.ManagedDataAccess.Client.OracleCommand(lcCmdTxtUser, loLdcommon.gcConn);
				    loUserCommand.BindByName = true;
				    loUserCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("clientcode", DbValue(tcClientcode)));

				    loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(loUserCommand);
				    var data = loLdcommon.moDataadapter.Fill(TblUser);

                    // Only the first returned row is checked. With no rows the flag stays false,
                    // so the pin query below is skipped.
                    if(TblUser.Rows.Count > 0)
                    {
                        // Only co1 values 2 and 3 let a NAMS caller proceed. A value that cannot
                        // convert to Int16 throws and makes the method return null through the
                        // catch.
                        if(Convert.ToInt16(TblUser.Rows[0]["co1"])==2 || Convert.ToInt16(TblUser.Rows[0]["co1"]) == 3)
                        {
                            NamsProvidustOkFlg = true;
                        }
                        else
                        {
                            NamsProvidustOkFlg = false;
                        }
                    }

                    TblUser?.Dispose();
                    TblUser = null;
                }
                else
                {
                    NamsProvidustOkFlg = true;
                }
                

               var TblPincheck = new DataTable();

                if (NamsProvidustOkFlg == true)
                {
                    // The two statements differ only in where statusatcdsl = '1' is tested, the
                    // WHERE clause or the inner join's ON clause. With inner joins both select the
                    // same rows.
                    if (tcCallingfrom.ToUpper() == "NAMS")
                    {
                        c =  "select ";
                    c +=  " nvl(t1.statecode,'') as statecode,";
                    c +=  " t1.statename ,";
                    c +=  " nvl(t2.ctycode,'') as ctycode,";
                    c +=  " t2.ctyname,";
                    c +=  " t3.pincode ";
                    c +=  " from statem t1";
                    c +=  " inner join stateprovm t2 on t1.statecode=t2.statecode";
                    c +=  " inner join ctym t3 on t2.ctycode=t3.ctycode and t3.inoperative='F' and t3.deleted = 'N'";
                    c += " where t1.inoperative='F'";
                    c +=  " and t2.inoperative='F'";
                    c +=  " and t3.statusatcdsl = '1'";
                    // A row must pass both the upper() tests and the exact tests below, so the
                    // effective match is exact, case included.
                    c +=  " and upper(t1.statename) = upper(:statename)";
                    c +=  " and upper(t2.ctyname)=upper(:cityname)";
                    c +=  " and t3.pincode=:pincode";
                    c +=  " and t1.statename = :statename";
                    c +=  " and t2.ctyname = :cityname";
                    c +=  " and t3.pincode = :pincode ";
                 }
                    else
                    {
                        c =  "select ";
                        c +=  " nvl(t1.statecode,'') as statecode,";
                        c +=  " t1.statename ,";
                        c +=  " nvl(t2.ctycode,'') as ctycode,";
                        c +=  " t2.ctyname,";
                        c +=  " t3.pincode ";
                        c +=  " from statem t1";
                        c +=  " inner join stateprovm t2 on t1.statecode=t2.statecode";
                        c +=  " inner join ctym t3 on t2.ctycode=t3.ctycode and t3.inoperative='F' and t3.deleted = 'N'";
                        c +=  " and t3.statusatcdsl = '1'";
                        c +=  " where t1.inoperative='F'";
                        c +=  " and t2.inoperative='F'";
                        c +=  " and upper(t1.statename) = upper(:statename)";
                        c +=  " and upper(t2.ctyname)=upper(:cityname)";
                        c +=  " and t3.pincode=:pincode";
                        c +=  " and t1.statename = :statename";
                        c +=  " and t2.ctyname = :cityname";
                        c +=  " and t3.pincode = :pincode ";
                }

                    var loPinCommand = new global::Oracle.ManagedDataAccess.Client.OracleCommand(c, loLdcommon.gcConn);
                    // Binding by name lets each repeated placeholder, such as :statename used
                    // twice, take the single parameter added for it.
                    loPinCommand.BindByName = true;
                    loPinCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("statename", DbValue(tcState)));
                    loPinCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("cityname", DbValue(tcCity)));
                    loPinCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("pincode", DbValue(tcPincode)));

                    loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(loPinCommand);

                    var TblPin = loLdcommon.moDataadapter.Fill(TblPincheck);

                    // No matching row yields null with a message naming the three inputs. The
                    // connection is closed only when lbShowerror is set.
                    if (TblPincheck.Rows.Count == 0)
                    {
                        loLdcommon.gcErrormessage = "No data matches for state : " + tcState + ", City : " + tcCity + " and pincode : " + tcPincode;

                        if (lbShowerror)
                        {
                            if (loLdcommon.gcConn.State == ConnectionState.Open)
                            {
                                loLdcommon.gcConn.Close();
                            }
                        }
                        TblPincheck?.Dispose();
                        TblPincheck = null;

                        return null;
                    }
                    
                }
                
                // When lbShowerror is false the connection stays open here as well as in the
                // finally, for the caller's further use.
                if (lbShowerror) {
					if (loLdcommon.gcConn.State == ConnectionState.Open) {
						loLdcommon.gcConn.Close();
					}
				}
				return TblPincheck;
			}
			catch (Exception ex) {
				int num = 0;

				if (Regex.IsMatch(ex.StackTrace, "line (\\d+)")) {
					if (Regex.Match(ex.StackTrace, "line (\\d+)").Index > 0) {
						num = Convert.ToInt32(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value);
					}
				}

				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}

				loLdcommon.gcErrormessage = "Error occured while Fetching the Form status for offline E-sign check / Error.No. : " + ex.Message + "Method Name: " + MethodBase.GetCurrentMethod().Name + "Line No :" + num.ToString();

				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber,c);

				return null;
			}
			finally {
				// Disposal depends on lbShowerror, so with false the adapter and connection stay
				// assigned on loLdcommon and the caller owns their cleanup.
				if (lbShowerror) {
					loLdcommon.moDataadapter?.Dispose();
					loLdcommon.moDataadapter = null;
					loLdcommon.gcConn?.Dispose();
					loLdcommon.gcConn = null;
				}
			}
		}

		/// <summary>
		/// Returns the constitution_m proof rows, or null when there are none or on error. Its
		/// early returns sit inside the try, so the finally disposes the connection even when it
		/// was not open.
		/// </summary>
		public DataTable getNomineeproofdet(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false) {
			try {

				if (loLdcommon.gcConn.State != ConnectionState.Open) {
					loLdcommon.gcErrormessage = "Connection is not open";
					return null;
				}


				if (Environment.Is64BitOperatingSystem) {
					if (!Environment.Is64BitProcess && !tlCalledfromccm) {
						loLdcommon.gcErrormessage = "Operation not permitted under this Platform architecture, plz retry in x64 architecture";

						if (loLdcommon.gcConn.State == ConnectionState.Open) {
							loLdcommon.gcConn.Close();
						}

						return null;
					}
				}
				string lcSqlCmd;

				// SUBSTR keeps only the first character of constitution_id, so a value such as
				// "ABC" comes back as "A".
				lcSqlCmd = "Select id_code,SUBSTR (constitution_id, 1, 1) AS constitution_id  from constitution_m where deleted <> 'Y'  order by Constitution_id,id_code";

				loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcSqlCmd, loLdcommon.gcConn);
				DataTable TblProof = new DataTable();
				var n = loLdcommon.moDataadapter.Fill(TblProof);

				if (TblProof.Rows.Count == 0) {
					loLdcommon.gcErrormessage = "No Data Found";

					if (loLdcommon.gcConn.State == ConnectionState.Open) {
						loLdcommon.gcConn.Close();
					}
					TblProof?.Dispose();
					TblProof = null;

					return null;
				}

				// gcErrormessage is set on success too, for example "Total Number of Records
				// Fetched : 5", so text in it does not by itself signal a failure.
				loLdcommon.gcErrormessage = "Total Number of Records Fetched : " + Convert.ToString(TblProof.Rows.Count);


				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}
				lcSqlCmd = null;
				return TblProof;
			}
			catch (Exception ex) {
				int num = 0;

				if (Regex.IsMatch(ex.StackTrace, "line (\\d+)")) {
					if (Regex.Match(ex.StackTrace, "line (\\d+)").Index > 0) {
						num = Convert.ToInt32(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value);
					}
				}

				loLdcommon.gcErrormessage = "Unexpected Error Occured, Plz call support team,Error: " + ex.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + "Line No : " + num.ToString();

				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}

				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, "CONNECT/GETACCNAME");

				return null;
			}
			finally {
				loLdcommon.moDataadapter?.Dispose();
				loLdcommon.moDataadapter = null;
				loLdcommon.gcConn?.Dispose();
				loLdcommon.gcConn = null;
			}
		}
		/// <summary>
		/// Returns help rows for the firm in lcFirmnumber, filtered by c1 when tcOption is given.
		/// loLdcommon.gcFirmnumber is used only for error logging.
		/// </summary>
		public DataTable getEkycHelpdetails(clientlevel.Cliole loLdcommon, bool tlCalledfromccm = false,string tcOption = "",string lcFirmnumber="") 
		{
            // Kept outside the try so the catch can pass the SQL built so far to the error log.
            var c = string.Empty;
			try 
			{
				if (loLdcommon.gcConn.State != ConnectionState.Open) 
				{
					loLdcommon.gcErrormessage = "Connection is not open";
					return null;
				}


				if (Environment.Is64BitOperatingSystem) 
				{
					if (!Environment.Is64BitProcess && !tlCalledfromccm) 
					{
						loLdcommon.gcErrormessage = "Operation not permitted under this Platform architecture, plz retry in x64 architecture";

						if (loLdcommon.gcConn.State == ConnectionState.Open) {
							loLdcommon.gcConn.Close();
						}

						return null;
					    }
					}


				c = "Select vid,field_desc,concat(field_desc,' - ',field_value) as fronttitledesc,field_type,instructions";
				c += " ,addressproof_imgdoc_proofs,identityproof_imgdoc_proofs,registerid_docimg";
				c += " from v_sfparameter_c10174 ";
				c += "  where firmnumber = :firmnumber";

				// Only string.Empty skips the filter. A null tcOption still adds it and binds
				// DBNull, and since "c1 = NULL" is never true, that call returns null with "No
				// Data Found".
				if (tcOption != string.Empty)
				{
					c += " and c1 = :optionvalue";
				}
				// Sorting converts field_value to a number, so "10" follows "9". A non-numeric
				// field_value raises an Oracle error that ends in the catch.
				c += " order by to_number(field_value) ";

				var loCommand = new global::Oracle.ManagedDataAccess.Client.OracleCommand(c, loLdcommon.gcConn);
				loCommand.BindByName = true;
				loCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("firmnumber", DbValue(lcFirmnumber)));

				if (tcOption != string.Empty)
				{
					loCommand.Parameters.Add(new global::Oracle.ManagedDataAccess.Client.OracleParameter("optionvalue", DbValue(tcOption)));
				}

				loLdcommon.moDataadapter = new global::Oracle.ManagedDataAccess.Client.OracleDataAdapter(loCommand);
				DataTable TblHelp = new DataTable();
				var n = loLdcommon.moDataadapter.Fill(TblHelp);

				// An empty result closes the connection, disposes the table and returns null. The
				// finally still disposes the adapter and connection.
				if (TblHelp.Rows.Count == 0) {
					if (loLdcommon.gcConn.State == ConnectionState.Open) {
						loLdcommon.gcConn.Close();
					}
					loLdcommon.gcErrormessage = "No Data Found";
					TblHelp?.Dispose();
					TblHelp = null;
					return null;
				}

				loLdcommon.gcErrormessage = "Total Number of Records Fetched : " + TblHelp.Rows.Count.ToString();


				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}
				c = null;
				return TblHelp;
			}
			catch (Exception ex) {
				int num = 0;

				if (Regex.IsMatch(ex.StackTrace, "line (\\d+)")) {
					if (Regex.Match(ex.StackTrace, "line (\\d+)").Index > 0) {
						num = Convert.ToInt32(Regex.Match(ex.StackTrace, "line (\\d+)").Groups[1].Value);
					}
				}

				loLdcommon.gcErrormessage = "Unexpected Error Occured, Plz call support team,Error: " + ex.Message + Environment.NewLine + "Method Name : " + MethodBase.GetCurrentMethod().Name + "Line No : " + num.ToString();

				if (loLdcommon.gcConn.State == ConnectionState.Open) {
					loLdcommon.gcConn.Close();
				}

				loLdcommon.WriteToErrorLog(MethodBase.GetCurrentMethod().Name, ex.StackTrace, loLdcommon.gcErrormessage, loLdcommon.gcFirmnumber, c);

				return null;
			}
			finally {
				loLdcommon.moDataadapter?.Dispose();
				loLdcommon.moDataadapter = null;
				loLdcommon.gcConn?.Dispose();
				loLdcommon.gcConn = null;
			}
		}
	}
}
