-- J8 MoClientSnapShot input (run as ldrakshak): the Rakshak snapshot of client B2C1 on 02/04/2024.
DELETE FROM tblrksnapmargin WHERE cclientcode = 'B2C1';
INSERT INTO tblrksnapmargin (cclientcode, dtransactiondate, mtmmargin, spanmargin, mvmmargin) VALUES ('B2C1', '2024-04-02', 300, 1000, 200);
INSERT INTO tblrksnapmargin (cclientcode, dtransactiondate, mtmmargin, spanmargin, mvmmargin) VALUES ('B2C1', '2024-04-02', 500, 0, 0);
DELETE FROM tblrksnapholding WHERE cclientcode = 'B2C1';
INSERT INTO tblrksnapholding (cclientcode, dtransactiondate, cisincode, nhaircut, nlogicalstock, nlogicalvaluation, npoastock, ncollateralvaluation, ntotalstock, nopeningvalue, nbserate, nnserate, dbsemoddate, dnsemoddate, npoavaluation, nmarketvalue) VALUES ('B2C1', '2024-04-02', 'INE000B2C011', 20, 10, 800, 5, 400, 15, 1000, 100, 100, '2024-04-01', '2024-04-01', 400, 1500);
DELETE FROM tblrksnapbalance WHERE cclientcode = 'B2C1';
INSERT INTO tblrksnapbalance (cclientcode, dtransactiondate, nclearbalance, nfinancialbalance) VALUES ('B2C1', '2024-04-02', -6000, -1);
INSERT INTO tblrksnapbalance (cclientcode, dtransactiondate, nclearbalance, nfinancialbalance) VALUES ('B2C1', '2024-04-02', -4000, -2);
DELETE FROM tblrksnapstock WHERE cclientcode = 'B2C1';
INSERT INTO tblrksnapstock (cclientcode, dtransactiondate, nuseclearbalance, nignorehaircut, ncollateral, ncolbstocks, npoastocks, npoabstocks, nbenstocks, nbenbstocks, ntodaystocks, nadhocdrcr, nlogicalmtm) VALUES ('B2C1', '2024-04-02', 1, 0, 3000, 9, 1000, 9, 2000, 9, 500, 100, 50);
