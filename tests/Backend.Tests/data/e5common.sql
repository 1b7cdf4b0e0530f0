DELETE FROM "v$session" WHERE machine = 'E5';
INSERT INTO "v$session" ("SERIAL#", username, machine, program, terminal, logon_time, audsid) VALUES (1, 'E5HOST', 'E5', 'LdMobile', 'E5', SYSDATE(), -1);
DELETE FROM udf_ctlcontrol WHERE login_ip_address = '127.0.0.85';
INSERT INTO udf_ctlcontrol (login_ip_address) VALUES ('127.0.0.85');
DELETE FROM tblsetupparameters WHERE cfirmnumber = 'E5';
INSERT INTO tblsetupparameters (cfirmnumber, cfayear, nsmsprovider, cdelrequestendtime) VALUES ('E5', '2025', 95, '23:59:59');
