-- J21 re-KYC and client changes (firm F6, clients F6C001 / F6C002): the session row Initconnection needs,
-- the clients' contact rows (with PAN and birth date), their e-KYC detail rows, the CKYC reconciliation and the SMS provider row
-- (its link is set by the test to the listener it opens).
delete from ldbo."v$session" where audsid = -1 and username = 'F6HOST';
insert into ldbo."v$session" (username, audsid) values ('F6HOST', -1);
delete from ldbo.accountaddressdetail where firmnumber = 'F6';
insert into ldbo.accountaddressdetail (firmnumber, oowncode, mobile, address1, city, pangir) values ('F6', 'F6C001    ', '9000000001', 'F6 STREET', 'MUMBAI', 'AAAPF6001A');
insert into ldbo.accountaddressdetail (firmnumber, oowncode, mobile, address1, city, pangir) values ('F6', 'F6C003    ', '', 'F6 LANE', 'PUNE', 'AAAPF6003A');
delete from ldbo.tblclientuccdetail where cfirmnumber = 'F6';
insert into ldbo.tblclientuccdetail (cfirmnumber, cclientcode, ddateofbirth) values ('F6', 'F6C001', '1981-01-11'), ('F6', 'F6C003', '1983-03-13');
delete from ldbo.clemaildetail where firmnumber = 'F6';
insert into ldbo.clemaildetail (firmnumber, oowncode, email) values ('F6', 'F6C001    ', 'c1@f6.example');
insert into ldbo.clemaildetail (firmnumber, oowncode, email) values ('F6', 'F6C003    ', '');
delete from ldbo.cldetail where firmnumber = 'F6';
insert into ldbo.cldetail (firmnumber, oowncode, active) values ('F6', 'F6C001    ', 'Y');
insert into ldbo.cldetail (firmnumber, oowncode, active) values ('F6', 'F6C003    ', 'Y');
delete from ldbo.tblsetupparameters where cfirmnumber = 'F6';
insert into ldbo.tblsetupparameters (cfirmnumber, cfayear, nsmsprovider) values ('F6', '2025', 7);
delete from ldbo.tblsmsprovider where nsmsprovider = 7;
insert into ldbo.tblsmsprovider (nsmsprovider, csmsproviderlink, csmsuseridcaption, csmsuserid, csmsuserpwdcaption, csmsuserpwd, cphonenocaption, cmessagesender, ctextcaption, nfeedid) values (7, 'http://127.0.0.1:1/sms', 'uid', 'f6sms', 'pwd', 'f6pwd', 'to', 'F6SNDR', 'text', 0);
delete from ekyc.ewftstldcdetails where ldc_firm_no = 'F6';
insert into ekyc.ewftstldcdetails (ldc_firm_no, ldc_accno, ldc_mobile, ldc_status) values ('F6', 'F6C001', '9000000001', 'A');
insert into ekyc.ewftstldcdetails (ldc_firm_no, ldc_accno, ldc_mobile, ldc_status) values ('F6', 'F6C002', '9000000002', 'A');
insert into ekyc.ewftstldcdetails (ldc_firm_no, ldc_accno, ldc_mobile, ldc_status) values ('F6', 'F6C009', '9000000009', 'S');
delete from ldbo.mspf where firmnumber = 'F6';
insert into ldbo.mspf (firmnumber, accountnumber, neftaccountnumber) values ('F6', 'F6C001', 'kept@f6.example');
delete from ldbo.ledger where firmnumber = 'F6';
insert into ldbo.ledger (firmnumber, accountnumber, email, emailfamily) values ('F6', 'F6C001', 'c1@f6.example', 'family@f6.example');
delete from ldccm.tblckycreconcile where cclientcode like 'F6%';
insert into ldccm.tblckycreconcile (crecordid, cclientcode, ccdslboid, cnsdlboid, cfieldname, cldvalue, cckycvalue, cstatus) values ('F6R1', 'F6C001', '1200000000000001', '', 'EMAIL', 'c1@f6.example', 'new@f6.example', 'P');
insert into ldccm.tblckycreconcile (crecordid, cclientcode, ccdslboid, cnsdlboid, cfieldname, cldvalue, cckycvalue, cstatus) values ('F6R1', 'F6C001', '1200000000000001', '', 'MOBILE', '9000000001', '9000000011', 'P');
insert into ldccm.tblckycreconcile (crecordid, cclientcode, ccdslboid, cnsdlboid, cfieldname, cldvalue, cckycvalue, cstatus) values ('F6R2', 'F6C001', '1200000000000009', '', 'CITY', 'PUNE', 'MUMBAI', 'P');
delete from ldbo.dpinstruction where firmnumber = 'F6';
delete from ldccmlink.any2addewftstlink where firm_no = 'F6';
insert into ldccmlink.any2addewftstlink (firm_no, cp_code, mob_no, tran_type) values ('F6', 'F6C001', '9000000021', 'ADD');
insert into ldccmlink.any2addewftstlink (firm_no, cp_code, mob_no, tran_type) values ('F6', 'F6C002', '9000000021', 'ADD');
delete from ldccmlink.ewftstmobdtl where firm_no = 'F6';
insert into ldccmlink.ewftstmobdtl (firm_no, cp_code, mob_no, tran_type) values ('F6', 'F6C001', '9000000021', 'ADD');
delete from ldbo.dpclimodhold where firmnumber = 'F6';
