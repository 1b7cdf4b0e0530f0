DELETE FROM sy_referral_dtl WHERE cfirm = 'E5';
DELETE FROM syaccount_mst WHERE caccode LIKE 'E5%';
DELETE FROM syacco_attri WHERE caccode LIKE 'E5%';
INSERT INTO syaccount_mst (caccode, caccname, cmobile, cbillmobno, cdistname, ctalukaname, cvillagename) VALUES ('E5C020', 'E5 Referrer', '9999900020', '9999900021', 'Pune', 'Haveli', 'Wagholi');
INSERT INTO syacco_attri (caccode, cattriname, cattrivalue) VALUES ('E5C020', 'PROD_FIRM_NO', 'E5');
INSERT INTO syacco_attri (caccode, cattriname, cattrivalue) VALUES ('E5C020', 'CLIENT_DER_VAPPS', 'MOBILE');
