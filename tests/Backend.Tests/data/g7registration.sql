-- J24 new-client online registration: a form G7F001 on the CCM database (account ldccm) and its masters.
-- Idempotent: every row is deleted by its G7 key, then inserted.
delete from ldccm.setup where code like 'G7%';
insert into ldccm.setup (category, code, description, typekey) values ('LCOM_ADDR', 'G701', 'G7 Residential', '1');
insert into ldccm.setup (category, code, description, typekey) values ('LPOLI_STRU', 'G702', 'G7 Politically exposed', '2');
insert into ldccm.setup (category, code, description, typekey) values ('LPOLI_STRU', 'G703', 'G7 Related to a PEP', '3');
insert into ldccm.setup (category, code, description, typekey) values ('LANNU_INCO', 'G704', 'G7 Below 1 lakh', '4');
insert into ldccm.setup (category, code, description, typekey) values ('LANNU_INCO', 'G705', 'G7 1 to 5 lakh', '5');
delete from ldccm.rbcategory where rcategory like 'G7%';
insert into ldccm.rbcategory (rcategory, rcategdesc, rcatclass, typekey, dseqno) values ('G7D1', 'G7 Physical', 'LEQUIVA', '1', '1');
insert into ldccm.rbcategory (rcategory, rcategdesc, rcatclass, typekey, dseqno) values ('G7D2', 'G7 Online', 'LINVOLU', '1', '2');
delete from ldccm.broker_esign_cert_master where brokerno like 'G7%';
insert into ldccm.broker_esign_cert_master (brokerno, bankcode, bankname, alive) values ('G7B1', 'G7BK', 'G7 Esign Bank', 'Y');
-- the form: contract, back-office task, KYC header, income row, DP relation, application status
delete from ldccm.contract where formnumber like 'G7%';
insert into ldccm.contract (formnumber, ekycsteps) values ('G7F001', '0');
-- the LD angle's form, and the session row its Initconnection needs
delete from ldbo."v$session" where audsid = -1 and username = 'G7HOST';
insert into ldbo."v$session" (username, audsid) values ('G7HOST', -1);
delete from ldbo.contract where formnumber like 'G7%';
insert into ldbo.contract (formnumber) values ('G7F001');
delete from ldccm.ekyccheck where formnumber like 'G7%';
delete from ldccm.raise_backofficetsk where formcode like 'G7%';
insert into ldccm.raise_backofficetsk (formcode, tskfrmappprocessflag) values ('G7F001', '0');
delete from newekyc.application where formid like 'G7%';
delete from ldccm.employeeinformation where formcode like 'G7%';
insert into ldccm.employeeinformation (formcode, lockflag, empfkey) values ('G7F001', 'N', 'G7E1');
delete from ldccm.quavevik_newekyc_rel where relcode like 'G7%';
insert into ldccm.quavevik_newekyc_rel (relcode, address) values ('G7F001', 'N');
-- the CDSL pin masters that pass the form's pin 400050
delete from ldccm.fin_invalid_state where invalidstate = '400050';
insert into ldccm.fin_invalid_state (invalidstate, ep_output, cnoiff_cli, cnowaveend, autrefield1) values ('400050', '0', 'DI', '0', 'G7');
delete from ldccm.tb_state where stcodeu = '400050';
insert into ldccm.tb_state (stcodeu, autrefield24) values ('400050', 'G7');
delete from ldccm.clfhd where formcode like 'G7%';
insert into ldccm.clfhd (formcode, capchaflag) values ('G7F001', 'Y');
delete from ldccm.clfdo where formcode like 'G7%';
insert into ldccm.clfdo (formcode, doctype, seq, filename) values ('G7F001', 'PAN', '1', 'g7pan.jpg');
insert into ldccm.clfdo (formcode, doctype, seq, filename) values ('G7F001', 'SIGN', '2', 'g7sign.jpg');
delete from ldccm.newekyc where formcode like 'G7%';
insert into ldccm.newekyc (formcode, formstatus) values ('G7F001', 'P');
-- masters the profile step checks against
delete from ldccm.occupationmaster where occupmastercode like 'G7%';
insert into ldccm.occupationmaster (occupmastercode, active_flag) values ('G7OC1', '1');
delete from ldccm.country where countrycode = 'G7';
insert into ldccm.country (countrycode, active_flag) values ('G7', 'Y');
delete from ldccm.kyc_proofnaturemaster where proofnatureid like 'G7%';
insert into ldccm.kyc_proofnaturemaster (proofnatureid, active_flag) values ('G7P1', 'Y');
-- options lookups of two firms: G7 lists the CAN codes and introducers of rate U7, G8 the education codes and rate U8
delete from ldccm.options where firmno in ('G7', 'G8');
insert into ldccm.options (firmno, canmaster, canifscmasterallowall) values ('G7', '1', 'U7');
insert into ldccm.options (firmno, canmaster, canifscmasterallowall) values ('G8', '0', 'U8');
delete from esda.newekycvaluedetails where code like 'G7%';
insert into esda.newekycvaluedetails (uniqueno, code, value, type, sactive) values ('1', 'G7C1', 'G7 CAN graduate', 'E_CANCODE', '1');
insert into esda.newekycvaluedetails (uniqueno, code, value, type, sactive) values ('2', 'G7E1', 'G7 graduate', 'EDCODE', '1');
delete from ldccm.contractuplmaster where introducer like 'G7%';
insert into ldccm.contractuplmaster (uniqueno, introducer, introducername, smarginval, uplratecode, sactive) values ('1', 'G7I1', 'G7 Introducer One', '10', 'U7', '1');
insert into ldccm.contractuplmaster (uniqueno, introducer, introducername, smarginval, uplratecode, sactive) values ('2', 'G7I2', 'G7 Introducer Two', '20', 'U8', '1');
-- an account type and an unlocked bank account, for the bank details of UpdateBankIncomeDetails
delete from ldccm.genmst where category = '100028' and description = 'G7 SAVINGS';
insert into ldccm.genmst (category, description, shortval) values ('100028', 'G7 SAVINGS', 'SB');
delete from ldccm.userbankaccount where accountnumber = '7111222333';
insert into ldccm.userbankaccount (formcode, accountnumber, lockflag) values ('G7F001', '7111222333', 'N');
