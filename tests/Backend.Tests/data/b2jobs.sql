-- J5-J8 test input (run as ldbo): firm B2, client B2C1 with a ledger account, a holding and a trade settlement.
-- The login session row and the control row that Cliole.Initconnection reads (shared; kept if present).
INSERT INTO "v$session" ("SERIAL#", username, machine, program, terminal, logon_time, audsid) SELECT 1, 'B2HOST', 'B2', 'LdMobile', 'B2', SYSDATE(), -1 FROM dual WHERE NOT EXISTS (SELECT 1 FROM "v$session" WHERE audsid = -1);
INSERT INTO udf_ctlcontrol (login_ip_address) SELECT '127.0.0.1' FROM dual WHERE NOT EXISTS (SELECT 1 FROM udf_ctlcontrol);
DELETE FROM tblfirmcreation WHERE cuserfirmcode = 'B2';
INSERT INTO tblfirmcreation (cfirmcode, cuserfirmcode, cfirmname, caddress1, caddress2, caddress3, cstartfinancialyear, cendfinancialyear) VALUES ('B2', 'B2', 'B2 Broking Ltd', '1 Market Road', 'Fort', 'Mumbai', '2024', '2025');
DELETE FROM tblsetupparameters WHERE cfirmnumber = 'B2';
INSERT INTO tblsetupparameters (cfirmnumber, cfayear, ccinnumber, cwebsite, cemailid) VALUES ('B2', '2024-2025', 'U67120MH2000PLC000002', 'b2.example', 'desk@b2.example');
DELETE FROM tblfirmoper WHERE cfirmnumber = 'B2';
INSERT INTO tblfirmoper (cfirmnumber, cldfy, coperator) VALUES ('B2', '2024-2025', 'LDBO');
DELETE FROM tblfirmbehaviour WHERE cfirmnumber = 'B2';
INSERT INTO tblfirmbehaviour (cfirmnumber, ntplus2ageing) VALUES ('B2', 1);
-- the client, its ledger account and a holding
DELETE FROM ldfibs WHERE firmnumber = 'B2';
INSERT INTO ldfibs (firmnumber, oowncode, code, fibsacct, brcode, ctermcode, crealfamilycode) VALUES ('B2', 'B2C1', 'B2C1', 'B2 Client One', 'HO', 'B2T1', 'B2RF');
DELETE FROM ledger WHERE firmnumber = 'B2';
INSERT INTO ledger (firmnumber, accountnumber, email) VALUES ('B2', 'B2C1', 'b2c1@b2.example');
DELETE FROM stockmovement WHERE clientcode = 'B2C1';
INSERT INTO stockmovement (clientcode, companycode, fnyear, quantity, stockcategory, stockcode, category) VALUES ('B2C1', 'B2SCRIP', '2024', 100, 'BEN', 'B2SCRIP', 'D');
-- the exchange and a settlement falling due on 02/04/2024 (what GetSettleMaster looks up)
DELETE FROM exchange WHERE firm_number = 'B2';
INSERT INTO exchange (firm_number, firmnumber, code, exchange_code, exchnage_name, permitno, finyear) VALUES ('B2', 'B2', 'B2X', 'B2X', 'B2 Exchange', 'P1', '2024-2025');
DELETE FROM settlement WHERE exchange_code = 'B2X';
INSERT INTO settlement (exchange_code, book_type, settlementno, tradedate, settdate, settlement_status) VALUES ('B2X', 'RL', '2024001', TO_DATE('01/04/2024', 'dd/mm/yyyy'), TO_DATE('02/04/2024', 'dd/mm/yyyy'), 'O');
