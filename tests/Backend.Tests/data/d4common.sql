DELETE FROM "v$session" WHERE machine = 'D4';
INSERT INTO "v$session" ("SERIAL#", username, machine, program, terminal, logon_time, audsid) VALUES (4, 'D4HOST', 'D4', 'LdMobile', 'D4', SYSDATE(), -1);
DELETE FROM udf_ctlcontrol WHERE login_ip_address = '127.0.0.1';
INSERT INTO udf_ctlcontrol (login_ip_address) VALUES ('127.0.0.1');
