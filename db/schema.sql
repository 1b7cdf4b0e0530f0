-- db/schema.sql : the stand-in schema for the program's Oracle databases.
--
-- No Oracle server can be had here, so MariaDB in Oracle mode stands in for it (server started
-- with --sql-mode=ORACLE --lower-case-table-names=1).  Each Oracle account the program logs on
-- as is a MariaDB account (lower-case name, password = name) with a database of the same name;
-- each Oracle schema prefix in the SQL (ldbo., dpnsdl., bse., ...) is a database.
-- The tables hold the columns that the plain SQL of the built code names, in the plainest form
-- (no keys, no data); SQL hidden behind StringDecoder.ReadResourceString is not known and not
-- covered.  Routines are plain stand-ins written from their names and callers.
-- Loaded as MariaDB root by scripts/db-start; it can be loaded again (IF NOT EXISTS / OR REPLACE).

-- ================================================================ databases
-- utf8mb4_bin: text compares case-sensitively as in Oracle (trailing blanks still do not count,
-- as with Oracle CHAR columns that the code compares with rpad(...)).
-- account databases
CREATE DATABASE IF NOT EXISTS ldbo CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;        -- LD back office (LdUserName)
CREATE DATABASE IF NOT EXISTS loadmin CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;     -- LD user-login account that Cliole.Initconnection expects (views on ldbo)
CREATE DATABASE IF NOT EXISTS belmera CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;     -- CDSL DP (BelmeRaUserName)
CREATE DATABASE IF NOT EXISTS dpnsdl CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;      -- NSDL DP (LdNSDLUserName)
CREATE DATABASE IF NOT EXISTS ldccm CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;       -- CCM (LdCCMUserName)
CREATE DATABASE IF NOT EXISTS lddigital CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;   -- digital contracts (DigitalUserName)
CREATE DATABASE IF NOT EXISTS ldrakshak CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;   -- Rakshak (LDRakshakUserName)
-- schema prefixes named in the SQL
CREATE DATABASE IF NOT EXISTS advisor_open_demat CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS bse CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS ccm CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS clientlevel CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS clientmasters CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS customfirmproduct CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS dpios CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS ekyc CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS esda CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS fin CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS ldccmlink CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS miscdbo CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS mipogsyvirio CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS newekyc CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS norrino CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS nseweb CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS syvirio CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;
CREATE DATABASE IF NOT EXISTS verticals CHARACTER SET utf8mb4 COLLATE utf8mb4_bin;

-- ================================================================ accounts
CREATE USER IF NOT EXISTS 'ldbo'@'127.0.0.1' IDENTIFIED BY 'ldbo';
CREATE USER IF NOT EXISTS 'ldbo'@'localhost' IDENTIFIED BY 'ldbo';
CREATE USER IF NOT EXISTS 'loadmin'@'127.0.0.1' IDENTIFIED BY 'loadmin';
CREATE USER IF NOT EXISTS 'loadmin'@'localhost' IDENTIFIED BY 'loadmin';
CREATE USER IF NOT EXISTS 'belmera'@'127.0.0.1' IDENTIFIED BY 'belmera';
CREATE USER IF NOT EXISTS 'belmera'@'localhost' IDENTIFIED BY 'belmera';
CREATE USER IF NOT EXISTS 'dpnsdl'@'127.0.0.1' IDENTIFIED BY 'dpnsdl';
CREATE USER IF NOT EXISTS 'dpnsdl'@'localhost' IDENTIFIED BY 'dpnsdl';
CREATE USER IF NOT EXISTS 'ldccm'@'127.0.0.1' IDENTIFIED BY 'ldccm';
CREATE USER IF NOT EXISTS 'ldccm'@'localhost' IDENTIFIED BY 'ldccm';
CREATE USER IF NOT EXISTS 'lddigital'@'127.0.0.1' IDENTIFIED BY 'lddigital';
CREATE USER IF NOT EXISTS 'lddigital'@'localhost' IDENTIFIED BY 'lddigital';
CREATE USER IF NOT EXISTS 'ldrakshak'@'127.0.0.1' IDENTIFIED BY 'ldrakshak';
CREATE USER IF NOT EXISTS 'ldrakshak'@'localhost' IDENTIFIED BY 'ldrakshak';
-- TelteZaClass.setDirectLimit reads the Rakshak tables logged on as LDBO with the password RAKSHAK:
-- ldbo takes either password (and sees those tables through the ldbo.tblrk* views below).
ALTER USER 'ldbo'@'127.0.0.1' IDENTIFIED VIA mysql_native_password USING PASSWORD('ldbo') OR mysql_native_password USING PASSWORD('RAKSHAK');
ALTER USER 'ldbo'@'localhost' IDENTIFIED VIA mysql_native_password USING PASSWORD('ldbo') OR mysql_native_password USING PASSWORD('RAKSHAK');
-- every account may use every stand-in database (the SQL reaches across schemas by prefix)
GRANT ALL ON ldbo.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON loadmin.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON belmera.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON dpnsdl.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON ldccm.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON lddigital.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON ldrakshak.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON advisor_open_demat.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON bse.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON ccm.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON clientlevel.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON clientmasters.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON customfirmproduct.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON dpios.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON ekyc.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON esda.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON fin.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON ldccmlink.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON miscdbo.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON mipogsyvirio.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON newekyc.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON norrino.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON nseweb.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON syvirio.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';
GRANT ALL ON verticals.* TO
  'ldbo'@'127.0.0.1', 'ldbo'@'localhost',
  'loadmin'@'127.0.0.1', 'loadmin'@'localhost',
  'belmera'@'127.0.0.1', 'belmera'@'localhost',
  'dpnsdl'@'127.0.0.1', 'dpnsdl'@'localhost',
  'ldccm'@'127.0.0.1', 'ldccm'@'localhost',
  'lddigital'@'127.0.0.1', 'lddigital'@'localhost',
  'ldrakshak'@'127.0.0.1', 'ldrakshak'@'localhost';

-- ================================================================ tables
-- Grouped by database.  Views that the code reads (names ending _v/_vw or starting vw_) are
-- plain tables here.  Tables used by several accounts' connections are in each of their databases.

-- ---------------------------------------------------------------- ldbo
-- LD back office: the unqualified tables of 001 and 002 on the LD login (loadmin sees them through views).
CREATE TABLE IF NOT EXISTS ldbo.a5column (
  columnname VARCHAR(255),
  lvaluecode VARCHAR(255),
  rowcounter VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.acbscrip (
  clientcode VARCHAR(255),
  firmno VARCHAR(255),
  purchaseqty DECIMAL(20,4),
  quantity DECIMAL(20,4),
  saleqty DECIMAL(20,4),
  scripcode VARCHAR(255),
  sign DECIMAL(20,4),
  sourcebranchcode VARCHAR(255),
  strate VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.accountaddressdetail (
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  address3 VARCHAR(255),
  city VARCHAR(255),
  country VARCHAR(255),
  cstate VARCHAR(255),
  firmnumber VARCHAR(255),
  mobile VARCHAR(255),
  oowncode VARCHAR(255),
  pangir VARCHAR(255),
  pincode VARCHAR(255),
  prefix VARCHAR(255),
  tel1 VARCHAR(255),
  tel2 VARCHAR(255),
  tel3 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.accountbank (
  acnumber VARCHAR(255),
  bankaccounttype VARCHAR(255),
  bankcode VARCHAR(255),
  bankname VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.accountgensplit (
  cstatus VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.accountgensub (
  clifomarac VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.addressprooftype (
  addressprooftype VARCHAR(255),
  addressprooftypecode VARCHAR(255),
  ekyccanverifyid VARCHAR(255),
  pan2status VARCHAR(255),
  rowid BIGINT NOT NULL AUTO_INCREMENT UNIQUE   -- Oracle's ROWID pseudo-column (ROWIDTOCHAR(rowid), EKyc EkycData.MasterDetails.cs)
);
CREATE TABLE IF NOT EXISTS ldbo.ait (
  defaultdoc VARCHAR(255),
  delcha VARCHAR(255),
  deldoc VARCHAR(255),
  is_active VARCHAR(255),
  lieledger VARCHAR(255),
  lieparty VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.aitdigilocker (
  datarecieved DATETIME,
  documentno VARCHAR(255),
  form_code VARCHAR(255),
  lieledger VARCHAR(255),
  panno VARCHAR(255),
  sourcefrom VARCHAR(255),
  success VARCHAR(255),
  unqid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.allclientdetail_v (
  active VARCHAR(255),
  c VARCHAR(255),
  d VARCHAR(255),
  firmnumber VARCHAR(255),
  i VARCHAR(255),
  j VARCHAR(255),
  k VARCHAR(255),
  l VARCHAR(255),
  occustflag VARCHAR(255),
  r VARCHAR(255),
  s VARCHAR(255),
  v VARCHAR(255),
  z VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.app_source (
  appname VARCHAR(255),
  code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.bank (
  catombankcode VARCHAR(255),
  fibsacct VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.bank_code_master (
  bankcode VARCHAR(255),
  bankname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.bank_health_api_info (
  created_dt DATETIME,
  response VARCHAR(255),
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.billowner (
  acclevel VARCHAR(255),
  brkrid VARCHAR(255),
  category VARCHAR(255),
  exchcd VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.booktype (
  book_type VARCHAR(255),
  exchange_code VARCHAR(255),
  holiday_type VARCHAR(255),
  trade_date DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.branch (
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  address3 VARCHAR(255),
  branchcode VARCHAR(255),
  firmnumber VARCHAR(255),
  tel1 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.branch_dltm (
  cbu_branchaddress VARCHAR(255),
  cbu_branchcode VARCHAR(255),
  cbu_contactno VARCHAR(255),
  cbu_detaildesc VARCHAR(255),
  cbu_emailaddress VARCHAR(255),
  cbu_fullname VARCHAR(255),
  cbu_pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.broker_cert_master (
  alive VARCHAR(255),
  category VARCHAR(255),
  certkey VARCHAR(255),
  channel_id VARCHAR(255),
  credentials VARCHAR(255),
  password VARCHAR(255),
  serialnumber VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.broker_esign_cert_master (
  alive VARCHAR(255),
  bankcode VARCHAR(255),
  bankname VARCHAR(255),
  brokerno VARCHAR(255),
  cert VARCHAR(255),
  certkey VARCHAR(255),
  created_by VARCHAR(255),
  created_dt DATETIME,
  edited_by VARCHAR(255),
  edited_dt DATETIME,
  eformsubmissionurl VARCHAR(255),
  esignresponseurl VARCHAR(255),
  esignurl VARCHAR(255),
  passwrd VARCHAR(255),
  prev_edited_by VARCHAR(255),
  prev_edited_dt DATETIME,
  pswd VARCHAR(255),
  secondaryurl VARCHAR(255),
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cashrepa (
  bankaccountnumber VARCHAR(255),
  cbankcode VARCHAR(255),
  cbcredit VARCHAR(255),
  cbdate DATETIME,
  cbdebit VARCHAR(255),
  cbdesc1 VARCHAR(255),
  cbdesc2 VARCHAR(255),
  cbdesc3 VARCHAR(255),
  cbdesc4 VARCHAR(255),
  cbnumber VARCHAR(255),
  cboowncode VARCHAR(255),
  cbpos VARCHAR(255),
  centrypassed VARCHAR(255),
  cheque VARCHAR(255),
  cmakerchequer VARCHAR(255),
  cutrnumber VARCHAR(255),
  firmnumber VARCHAR(255),
  jorder VARCHAR(255),
  nfinancialyear VARCHAR(255),
  recpay VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cashrpmain (
  branchcode VARCHAR(255),
  cacceptedmode VARCHAR(255),
  cbdate DATETIME,
  cbnumber VARCHAR(255),
  cboowncode VARCHAR(255),
  cheque VARCHAR(255),
  exchange VARCHAR(255),
  firmnumber VARCHAR(255),
  ncashbanktype SMALLINT,
  nfinancialyear VARCHAR(255),
  nproductcode VARCHAR(255),
  npurpose VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ccmcountrymaster (
  countrycode VARCHAR(255),
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ccmstatemaster (
  countrycode VARCHAR(255),
  description VARCHAR(255),
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cdslpincodemaster (
  city VARCHAR(255),
  pincode VARCHAR(255),
  state VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.city (
  cityid VARCHAR(255),
  cityname VARCHAR(255),
  pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.citycodemst (
  citycode VARCHAR(255),
  cityname VARCHAR(255),
  corrstate VARCHAR(255),
  countryname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.citymaster (
  cityname VARCHAR(255),
  countrycode VARCHAR(255),
  statename VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.citystatemaster (
  active_flag VARCHAR(255),
  citymastercode VARCHAR(255),
  citystatecode VARCHAR(255),
  citystatecodeut VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cldetail (
  active VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cldp (
  cpowerofattorney VARCHAR(255),
  dpid VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clemaildetail (
  cclientlevelpassword VARCHAR(255),
  email VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clfdo (
  amlpersoff VARCHAR(255),
  amlpolaml VARCHAR(255),
  amlpolcust VARCHAR(255),
  birthadr VARCHAR(255),
  birthrec VARCHAR(255),
  cmnques VARCHAR(255),
  crsnotification VARCHAR(255),
  docblob LONGBLOB,
  docdetails1 VARCHAR(255),
  docdetails2 VARCHAR(255),
  docdetails3 VARCHAR(255),
  docdetails4 VARCHAR(255),
  doctype VARCHAR(255),
  exsameasregkey VARCHAR(255),
  filename VARCHAR(255),
  formcode VARCHAR(255),
  lodrbankcr VARCHAR(255),
  lodrbranch VARCHAR(255),
  lodrca VARCHAR(255),
  lodremailat VARCHAR(255),
  lodrofcaddr VARCHAR(255),
  lodrofcnum VARCHAR(255),
  lodrpanven VARCHAR(255),
  lodrpwrattr VARCHAR(255),
  lodrrenew VARCHAR(255),
  lodrteamnm VARCHAR(255),
  lseasreglic VARCHAR(255),
  mfdul VARCHAR(255),
  publicdir VARCHAR(255),
  publicmngr VARCHAR(255),
  publictrust VARCHAR(255),
  pubserv VARCHAR(255),
  sebi VARCHAR(255),
  seq VARCHAR(255),
  svblpurked VARCHAR(255),
  tds VARCHAR(255),
  trdmark VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clfhd (
  capchaflag VARCHAR(255),
  ekycdate DATETIME,
  formcode VARCHAR(255),
  proptype VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cliconfdp (
  depository VARCHAR(255),
  effectivedate DATETIME,
  enddate DATETIME,
  firmnumber VARCHAR(255),
  nsdl_cdsl_ftype_flag VARCHAR(255),
  tdfeescode VARCHAR(255),
  tncdslamt DECIMAL(20,4),
  tncdsltotamt DECIMAL(20,4),
  tnctdpamt DECIMAL(20,4),
  tnctdptotamt DECIMAL(20,4),
  tnnsdlamt DECIMAL(20,4),
  tnnsdltotamt DECIMAL(20,4),
  tnntdpamt DECIMAL(20,4),
  tnntdptotamt DECIMAL(20,4),
  tnsortingorder VARCHAR(255),
  tntaxcdslamt DECIMAL(20,4),
  tntaxctdpamt DECIMAL(20,4),
  tntaxnsdlamt DECIMAL(20,4),
  tntaxntdpamt DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldbo.cliconfdptrans (
  tdfeescode VARCHAR(255),
  tfeescoderec VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clidpinfomul (
  tcccode VARCHAR(255),
  tccode VARCHAR(255),
  tcprmcode VARCHAR(255),
  tctype VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clidpnomineeguard (
  dpfirmnumber VARCHAR(255),
  dpgurd_countryname VARCHAR(255),
  dpgurd_countryname1 VARCHAR(255),
  dpgurd_countryname2 VARCHAR(255),
  dpgurd_countryname3 VARCHAR(255),
  dpgurd_countryname4 VARCHAR(255),
  dpnomaadhar VARCHAR(255),
  dpnomaadharno VARCHAR(255),
  dpnomgaurdiername VARCHAR(255),
  dpnomgurd_pan VARCHAR(255),
  dpnomgurd_pan1 VARCHAR(255),
  dpnomgurd_pan2 VARCHAR(255),
  dpnomgurd_pan3 VARCHAR(255),
  dpnomgurd_pan4 VARCHAR(255),
  dpnomineecode VARCHAR(255),
  dpnomineecountryname VARCHAR(255),
  dpnomineecountryname1 VARCHAR(255),
  dpnomineecountryname2 VARCHAR(255),
  dpnomineecountryname3 VARCHAR(255),
  dpnomineedesc VARCHAR(255),
  dpnomineeid VARCHAR(255),
  dpnomineeidentity VARCHAR(255),
  dpnomineepan VARCHAR(255),
  dpnomineepan1 VARCHAR(255),
  dpnomineepan2 VARCHAR(255),
  dpnomineepan3 VARCHAR(255),
  dpnomrelativename VARCHAR(255),
  dpnomrelativetype VARCHAR(255),
  dpnomvaliditydate DATETIME,
  tcclicode VARCHAR(255),
  tcprmcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.client_edocuments (
  ablob LONGBLOB,
  addtime DATETIME,
  client_code VARCHAR(255),
  docfilename VARCHAR(255),
  docfilepath VARCHAR(255),
  document_content VARCHAR(255),
  esign_documentno VARCHAR(255),
  firm_number VARCHAR(255),
  scheme_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.client_edocuments_data (
  addtime DATETIME,
  client_code VARCHAR(255),
  firm_number VARCHAR(255),
  login_name VARCHAR(255),
  user_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.client_edocuments_logs (
  addtime DATETIME,
  client_code VARCHAR(255),
  document_link VARCHAR(255),
  document_status VARCHAR(255),
  edittime DATETIME,
  email_id VARCHAR(255),
  esign_documentdatetime DATETIME,
  esign_documentid VARCHAR(255),
  esign_documentno VARCHAR(255),
  esign_final_pdffilename VARCHAR(255),
  esign_requestid VARCHAR(255),
  esign_status VARCHAR(255),
  esign_urnno VARCHAR(255),
  firm_number VARCHAR(255),
  login_name VARCHAR(255),
  mofify_flag VARCHAR(255),
  scheme_code VARCHAR(255),
  signing_party VARCHAR(255),
  token VARCHAR(255),
  user_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.client_master (
  client_code VARCHAR(255),
  firm_number VARCHAR(255),
  login_name VARCHAR(255),
  user_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.client_sdtl (
  active_yn TEXT,
  bookingbranchaddress TEXT,
  bookingbranchcode TEXT,
  bookingbranchcontactno TEXT,
  bookingbranchdesc TEXT,
  bookingbranchemail TEXT,
  bookingbranchname TEXT,
  bookingbranchpincode TEXT,
  cbu_depositdesc TEXT,
  cli_2faaddrchangecount TEXT,
  cli_2fanomineeno TEXT,
  cli_2faphoneno TEXT,
  cli_ageadvisorycnt TEXT,
  cli_alicechangecount TEXT,
  cli_antitransdp TEXT,
  cli_antitransholding TEXT,
  cli_antitransreferbank TEXT,
  cli_authlettersamemaq TEXT,
  cli_bankchangecount TEXT,
  cli_bankmandprocess TEXT,
  cli_billclearbank TEXT,
  cli_billcourier TEXT,
  cli_billsendviacol TEXT,
  cli_branchcode TEXT,
  cli_bulkbill TEXT,
  cli_cdslclid TEXT,
  cli_cdsldpid TEXT,
  cli_cdslidcrdate DATETIME,
  cli_cdslremarks TEXT,
  cli_cdslrespallholdings TEXT,
  cli_cdslrespperemat TEXT,
  cli_cdsltransferid TEXT,
  cli_cdsltransfreedp TEXT,
  cli_cdsltransfreeholding TEXT,
  cli_cdsltransholdings TEXT,
  cli_cdsltranspasswd TEXT,
  cli_checkingescrow TEXT,
  cli_citytype TEXT,
  cli_clibilldp TEXT,
  cli_clientcode TEXT,
  cli_clientname TEXT,
  cli_cliid TEXT,
  cli_cmlticommoff TEXT,
  cli_cmltiinput TEXT,
  cli_cmltitycode TEXT,
  cli_commnumber1 TEXT,
  cli_commnumber2 TEXT,
  cli_commnumber3 TEXT,
  cli_commnumber4 TEXT,
  cli_commnumber5 TEXT,
  cli_commnumber6 TEXT,
  cli_commvalidupto1 TEXT,
  cli_commvalidupto2 TEXT,
  cli_commvalidupto3 TEXT,
  cli_commvalidupto4 TEXT,
  cli_commvalidupto5 TEXT,
  cli_commvalidupto6 TEXT,
  cli_concltype TEXT,
  cli_contaddress1 TEXT,
  cli_contaddress2 TEXT,
  cli_contaddress3 TEXT,
  cli_contaddresspincode TEXT,
  cli_contmobile1 TEXT,
  cli_daultmode TEXT,
  cli_disablebilldet TEXT,
  cli_dispmaddress TEXT,
  cli_doccmpltd TEXT,
  cli_dotexternalremark TEXT,
  cli_dotexternalstatus TEXT,
  cli_dpbankacc TEXT,
  cli_eboardency TEXT,
  cli_ekycallowtrade TEXT,
  cli_ekycsno TEXT,
  cli_emailadd TEXT,
  cli_emergconnless24hrs TEXT,
  cli_esignoncdsl TEXT,
  cli_extraccessdesc TEXT,
  cli_fatcatype TEXT,
  cli_fathername TEXT,
  cli_faxno TEXT,
  cli_formno TEXT,
  cli_formremarks TEXT,
  cli_formstatus TEXT,
  cli_gardname TEXT,
  cli_govtbusiness TEXT,
  cli_govtlicense TEXT,
  cli_haspan TEXT,
  cli_hasuid TEXT,
  cli_hasvoterid TEXT,
  cli_idmandatory TEXT,
  cli_incorporatedate DATETIME,
  cli_ipvdate DATETIME,
  cli_jurisdiction TEXT,
  cli_keraname TEXT,
  cli_lefpassbook TEXT,
  cli_linkclientcode TEXT,
  cli_linkclientname TEXT,
  cli_loginid TEXT,
  cli_longmandaliceno TEXT,
  cli_maritalstatus TEXT,
  cli_mcxcommoff TEXT,
  cli_mcxremarks TEXT,
  cli_mednomineename TEXT,
  cli_mednomineerelation TEXT,
  cli_mfschdelflag TEXT,
  cli_mfsource TEXT,
  cli_mftradedefinition TEXT,
  cli_nmninee TEXT,
  cli_nmnineename TEXT,
  cli_nmnineerelation TEXT,
  cli_nrimobileno TEXT,
  cli_nsdlidcrdate DATETIME,
  cli_padesc TEXT,
  cli_panverifieby TEXT,
  cli_panverifieddate DATETIME,
  cli_permaddress TEXT,
  cli_permcitycode TEXT,
  cli_permcountrycode1 TEXT,
  cli_permcountryname1 TEXT,
  cli_poastatus TEXT,
  cli_registrationdate DATETIME,
  cli_respwithdrawal TEXT,
  cli_restrictionremales TEXT,
  cli_rpaddress TEXT,
  cli_rpemailid TEXT,
  cli_rpmobileno TEXT,
  cli_rpnonresidential TEXT,
  cli_rppan TEXT,
  cli_rppincode TEXT,
  cli_scaamount DECIMAL(20,4),
  cli_scaduration TEXT,
  cli_scarecpmode TEXT,
  cli_shortmandaliceno TEXT,
  cli_smsalertmobileno TEXT,
  cli_spousename TEXT,
  cli_stampcharge TEXT,
  cli_statementmode TEXT,
  cli_stateperiod TEXT,
  cli_tntrequired TEXT,
  cli_tradingname TEXT,
  cli_transdp TEXT,
  cli_transreferbank TEXT,
  cli_ugcnumber TEXT,
  cli_ugctrnmode TEXT,
  cli_websiteaddress TEXT,
  cli_wfstatus TEXT,
  csd_status TEXT,
  csi_status TEXT,
  email TEXT,
  exchange TEXT,
  iad_docstatus TEXT,
  usr_desig TEXT,
  usr_fullname TEXT,
  usr_signature TEXT
);
CREATE TABLE IF NOT EXISTS ldbo.client_settings (
  client_settings_ftp_binary VARCHAR(255),
  firm_number VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clientacct (
  clientcode VARCHAR(255),
  clientid VARCHAR(255),
  clientisignature VARCHAR(255),
  clientsignature VARCHAR(255),
  clientusignature VARCHAR(255),
  content VARCHAR(255),
  firmcsignature VARCHAR(255),
  picturepath VARCHAR(255),
  signnotes VARCHAR(255),
  signtime DATETIME,
  signturedate DATETIME,
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clientbank (
  bankaccountnumber VARCHAR(255),
  bankaccounttype VARCHAR(255),
  bankcode VARCHAR(255),
  bankname VARCHAR(255),
  cifsccode VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clientgeninfo (
  clientid VARCHAR(255),
  firmcsignature VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clientmaster (
  a VARCHAR(255),
  a1 VARCHAR(255),
  aa1 VARCHAR(255),
  ab1 VARCHAR(255),
  ac1 VARCHAR(255),
  active VARCHAR(255),
  b1 VARCHAR(255),
  c VARCHAR(255),
  c1 VARCHAR(255),
  contn VARCHAR(255),
  d VARCHAR(255),
  d1 VARCHAR(255),
  e VARCHAR(255),
  e1 VARCHAR(255),
  f VARCHAR(255),
  f1 VARCHAR(255),
  firmnumber VARCHAR(255),
  g VARCHAR(255),
  g1 VARCHAR(255),
  h1 VARCHAR(255),
  i VARCHAR(255),
  j VARCHAR(255),
  j1 DATETIME,
  k VARCHAR(255),
  l VARCHAR(255),
  lastail VARCHAR(255),
  lastmoad VARCHAR(255),
  m VARCHAR(255),
  n VARCHAR(255),
  o VARCHAR(255),
  occustflag VARCHAR(255),
  p VARCHAR(255),
  r VARCHAR(255),
  rpno VARCHAR(255),
  s VARCHAR(255),
  t VARCHAR(255),
  u VARCHAR(255),
  v VARCHAR(255),
  w VARCHAR(255),
  y VARCHAR(255),
  z VARCHAR(255),
  z1 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clientsitedetail (
  clientcode VARCHAR(255),
  clientid VARCHAR(255),
  clientisignature VARCHAR(255),
  clientsignature VARCHAR(255),
  clientusignature VARCHAR(255),
  picturepath VARCHAR(255),
  signnotes VARCHAR(255),
  signtime DATETIME,
  signturedate DATETIME,
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.clmasterupload (
  clicode VARCHAR(255),
  email VARCHAR(255),
  firmnd VARCHAR(255),
  mailf VARCHAR(255),
  ui VARCHAR(255),
  uifamily VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cmporders (
  fm_c VARCHAR(255),
  n_cmporderid VARCHAR(255),
  n_ordstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.company (
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  address3 VARCHAR(255),
  approved_by_date DATETIME,
  cityid VARCHAR(255),
  company_code VARCHAR(255),
  company_id VARCHAR(255),
  company_name VARCHAR(255),
  contactperson VARCHAR(255),
  email1 VARCHAR(255),
  email2 VARCHAR(255),
  fax1 VARCHAR(255),
  fax2 VARCHAR(255),
  incordate DATETIME,
  pan_gir_no VARCHAR(255),
  phone1 VARCHAR(255),
  phone2 VARCHAR(255),
  prepared_by_date DATETIME,
  region_code VARCHAR(255),
  state_id VARCHAR(255),
  tin_no VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.company_exchange_dltm (
  trade_exchange_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.companyexchange_member_mapping (
  exchmap_cexchange VARCHAR(255),
  exchmap_cexcode VARCHAR(255),
  exchmap_cmembertype VARCHAR(255),
  exchmap_mmemcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.contract (
  code VARCHAR(255),
  contract VARCHAR(255),
  contractdate DATETIME,
  egroup VARCHAR(255),
  ekycsteps VARCHAR(255),
  exchange VARCHAR(255),
  firmnumber VARCHAR(255),
  formnumber VARCHAR(255),
  nproductcode VARCHAR(255),
  vallan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.contractuplmaster (
  introducer VARCHAR(255),
  introducername VARCHAR(255),
  marginval VARCHAR(255),
  sactive VARCHAR(255),
  smarginval VARCHAR(255),
  uniqueno VARCHAR(255),
  uplratecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.country (
  active_flag VARCHAR(255),
  countrycode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.countrymaster (
  active VARCHAR(255),
  countrycode VARCHAR(255),
  countryname VARCHAR(255),
  ekycvalidateid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.cvs_country_wise_cp_details_secondary (
  a1 VARCHAR(255),
  client_code VARCHAR(255),
  clientdealexchange VARCHAR(255),
  cvsettmdays VARCHAR(255),
  cvvalid VARCHAR(255),
  exch_type VARCHAR(255),
  exchange_cd VARCHAR(255),
  exchange_type VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.delivery_detail (
  formcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.digilockerkycrequeststatus10 (
  formcode VARCHAR(255),
  identifier VARCHAR(255),
  kycrequestid VARCHAR(255),
  kyre_modf_tms TIMESTAMP NULL,
  kyre_stat VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.dpclimodhold (
  aadharlastdigits TEXT,
  accno TEXT,
  accnotype TEXT,
  annualincome TEXT,
  applicantmaidenname TEXT,
  bankaddr1 TEXT,
  bankbranchname TEXT,
  bankcity TEXT,
  bankdefault TEXT,
  bankmicr TEXT,
  bankname TEXT,
  bankorder TEXT,
  bankproof TEXT,
  bankstate TEXT,
  benholding TEXT,
  clientcode TEXT,
  clientname TEXT,
  corraddresscity TEXT,
  corraddressline1 TEXT,
  corraddressline2 TEXT,
  corraddressline3 TEXT,
  corraddressproof TEXT,
  corraddressproofexpirydt TEXT,
  corraddressproofissuedt TEXT,
  corraddressrefid TEXT,
  corrcountry TEXT,
  corrpin TEXT,
  corrstate TEXT,
  corrstateother TEXT,
  createdby TEXT,
  createdon DATETIME,
  demataccountno TEXT,
  depositorybo TEXT,
  deviceip TEXT,
  dob DATE,
  documentno TEXT,
  dpholding TEXT,
  dpid TEXT,
  dpname TEXT,
  dpprimary TEXT,
  education TEXT,
  emailaddress TEXT,
  emailfamily TEXT,
  emailverificationindicator TEXT,
  fatherhusbandflag TEXT,
  fatherhusbandname TEXT,
  firmnumber TEXT,
  firstname TEXT,
  gender TEXT,
  holdingnature TEXT,
  ibt TEXT,
  ifsccode TEXT,
  internetsoftware TEXT,
  internettradingflag TEXT,
  isdefault TEXT,
  kraaddressipv TEXT,
  lastname TEXT,
  maritalstatus TEXT,
  mobilefamily TEXT,
  mobileno TEXT,
  mothermaidenname TEXT,
  mothername TEXT,
  nationality TEXT,
  networthdate DATETIME,
  occupation TEXT,
  pfraddresscity TEXT,
  pfraddressline1 TEXT,
  pfraddressline2 TEXT,
  pfraddressline3 TEXT,
  pfraddressproof TEXT,
  pfraddressproofexpirydt TEXT,
  pfraddressproofissuedt TEXT,
  pfraddressproofrefid TEXT,
  pfrcountry TEXT,
  pfrpin TEXT,
  pfrstate TEXT,
  pfrstateother TEXT,
  phyadjudicateby TEXT,
  phyadjudicateon TEXT,
  phyadjudicatereason TEXT,
  phyadjudicatestatus TEXT,
  prefinal TEXT,
  prefixfatherspouse TEXT,
  prefixmaidenname TEXT,
  prefixmothername TEXT,
  requesttype TEXT,
  residentstatuscode TEXT,
  schemecode TEXT,
  secondname TEXT,
  segment TEXT,
  settcount TEXT,
  systemloggedon DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.dpclipvcomplete (
  approvalstatus VARCHAR(255),
  ipvdone VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.dpinstruction (
  clientcode VARCHAR(255),
  documentid VARCHAR(255),
  documentno VARCHAR(255),
  documenttype VARCHAR(255),
  firmnumber VARCHAR(255),
  requesttype VARCHAR(255),
  esigndoneby VARCHAR(255),
  esigndoneon DATETIME,
  ipaddress VARCHAR(255),
  useragent VARCHAR(255),
  enrollmentid VARCHAR(255),
  ipvflag VARCHAR(255),
  ipvproceed VARCHAR(255),
  createdon DATETIME,
  createdby VARCHAR(255),
  modifiedon DATETIME,
  modifiedby VARCHAR(255),
  walletbalance DECIMAL(20,4),
  docstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.dpmaster (
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  asmdptype VARCHAR(255),
  city VARCHAR(255),
  country VARCHAR(255),
  depositoryname VARCHAR(255),
  depositoryparticipant VARCHAR(255),
  district VARCHAR(255),
  dpid VARCHAR(255),
  dpname VARCHAR(255),
  dppincode VARCHAR(255),
  dptype VARCHAR(255),
  firmid VARCHAR(255),
  gstno1 VARCHAR(255),
  panno VARCHAR(255),
  panno1 VARCHAR(255),
  pincode VARCHAR(255),
  state VARCHAR(255),
  store_value VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.dpnominee (
  clientcode TEXT,
  createdby TEXT,
  createdon DATETIME,
  documentno TEXT,
  firmnumber TEXT,
  nomineefield0 TEXT,
  nomineefield1 TEXT,
  nomineefield10 TEXT,
  nomineefield11 TEXT,
  nomineefield12 TEXT,
  nomineefield13 TEXT,
  nomineefield14 TEXT,
  nomineefield15 TEXT,
  nomineefield16 TEXT,
  nomineefield17 TEXT,
  nomineefield18 TEXT,
  nomineefield19 TEXT,
  nomineefield2 TEXT,
  nomineefield20 TEXT,
  nomineefield21 TEXT,
  nomineefield22 TEXT,
  nomineefield23 TEXT,
  nomineefield24 TEXT,
  nomineefield25 TEXT,
  nomineefield26 TEXT,
  nomineefield27 TEXT,
  nomineefield28 TEXT,
  nomineefield29 TEXT,
  nomineefield3 TEXT,
  nomineefield30 TEXT,
  nomineefield31 TEXT,
  nomineefield32 TEXT,
  nomineefield33 TEXT,
  nomineefield34 TEXT,
  nomineefield35 TEXT,
  nomineefield36 TEXT,
  nomineefield37 TEXT,
  nomineefield38 TEXT,
  nomineefield39 TEXT,
  nomineefield4 TEXT,
  nomineefield40 TEXT,
  nomineefield41 TEXT,
  nomineefield42 TEXT,
  nomineefield43 TEXT,
  nomineefield44 TEXT,
  nomineefield45 TEXT,
  nomineefield46 TEXT,
  nomineefield47 TEXT,
  nomineefield48 TEXT,
  nomineefield49 TEXT,
  nomineefield5 TEXT,
  nomineefield50 TEXT,
  nomineefield51 TEXT,
  nomineefield52 TEXT,
  nomineefield53 TEXT,
  nomineefield54 TEXT,
  nomineefield55 TEXT,
  nomineefield56 TEXT,
  nomineefield57 TEXT,
  nomineefield58 TEXT,
  nomineefield6 TEXT,
  nomineefield7 TEXT,
  nomineefield8 TEXT,
  nomineefield9 TEXT,
  prefinal TEXT
);
CREATE TABLE IF NOT EXISTS ldbo.ekyc_gst_state_code (
  gst_state_code VARCHAR(255),
  state_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ekyc_log (
  a_value VARCHAR(255),
  barcert_filename VARCHAR(255),
  ekyc_status VARCHAR(255),
  entity_code VARCHAR(255),
  kyc_end_time DATETIME,
  kyc_form_code VARCHAR(255),
  kyc_start_time DATETIME,
  portfolio_no VARCHAR(255),
  stamp_response VARCHAR(255),
  user_name VARCHAR(255),
  xsrequestid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ekyccheck (
  authfundsec VARCHAR(255),
  authinterexc VARCHAR(255),
  birthplace VARCHAR(255),
  consentline VARCHAR(255),
  datebirth DATETIME,
  emaillinked VARCHAR(255),
  emailpername VARCHAR(255),
  esignapproval VARCHAR(255),
  formnumber VARCHAR(255),
  kraresponse VARCHAR(255),
  kraverified VARCHAR(255),
  mobilelinked VARCHAR(255),
  mobilepername VARCHAR(255),
  nomineeauthmode VARCHAR(255),
  ocramended VARCHAR(255),
  pan VARCHAR(255),
  updateemail VARCHAR(255),
  uscitizen VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ekycdetails_response (
  caadharid VARCHAR(255),
  cdocumentid VARCHAR(255),
  cekycstatus VARCHAR(255),
  cemailid VARCHAR(255),
  cfirmno VARCHAR(255),
  cmobileno VARCHAR(255),
  cpersoncode VARCHAR(255),
  ddresponsedate DATETIME,
  nekycdocumentno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ekycdocuments_request (
  ccontype VARCHAR(255),
  cdocimagepath VARCHAR(255),
  cfirmno VARCHAR(255),
  clocktag VARCHAR(255),
  cmodiprog VARCHAR(255),
  cmodiuser VARCHAR(255),
  cpersoncode VARCHAR(255),
  dmodified VARCHAR(255),
  ifile VARCHAR(255),
  nekycdocumentno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ekycrefimages (
  attachment VARCHAR(255),
  clientcode VARCHAR(255),
  documentno VARCHAR(255),
  firmnumber VARCHAR(255),
  original VARCHAR(255),
  refimage LONGBLOB,
  scheme VARCHAR(255),
  segmentno VARCHAR(255),
  sequenceno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.employeeincome (
  apm VARCHAR(255),
  formcode VARCHAR(255),
  ipvcheck VARCHAR(255),
  lockflag VARCHAR(255),
  pepcheck VARCHAR(255),
  sourceoffunds VARCHAR(255),
  species VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.employeeinformation (
  empfkey VARCHAR(255),
  finalformstate VARCHAR(255),
  formcode VARCHAR(255),
  lockflag VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.epceaseorders (
  c_activeform VARCHAR(255),
  c_activetable VARCHAR(255),
  c_isincode VARCHAR(255),
  c_prfnumber VARCHAR(255),
  c_psnnumber VARCHAR(255),
  d_ordsexecution DATETIME,
  fm_c VARCHAR(255),
  n_orderid VARCHAR(255),
  n_sebiuccno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.eptcorders (
  d_orderved VARCHAR(255),
  d_ordsexecution VARCHAR(255),
  fm_c VARCHAR(255),
  n_cmporderid VARCHAR(255),
  n_ordstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.eptoutwardmargin (
  b_ordsdpcode VARCHAR(255),
  c_isincode VARCHAR(255),
  c_prfnumber VARCHAR(255),
  d_ordsexecution DATETIME,
  dpm_dpid VARCHAR(255),
  ex_cm_l VARCHAR(255),
  ex_confirm_l VARCHAR(255),
  ex_cow_l VARCHAR(255),
  ex_cr_l VARCHAR(255),
  ex_crs_l VARCHAR(255),
  ex_ord_l VARCHAR(255),
  ex_sendnsdl_l VARCHAR(255),
  fm_c VARCHAR(255),
  n_sebiuccno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.exchange (
  code VARCHAR(255),
  exchange_code VARCHAR(255),
  exchnage_name VARCHAR(255),
  finyear VARCHAR(255),
  firm_number VARCHAR(255),
  firmnumber VARCHAR(255),
  permitno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.exchange_dltm (
  cen_descparam1 VARCHAR(255),
  cen_exchangecd VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.exgroup (
  booktype VARCHAR(255),
  code VARCHAR(255),
  contdate DATETIME,
  groupcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fil_inventory (
  area_quantity DECIMAL(20,4),
  bin_quantity DECIMAL(20,4),
  code_prefix VARCHAR(255),
  entire_refno VARCHAR(255),
  firm_no VARCHAR(255),
  lbi_available VARCHAR(255),
  lbi_barcode VARCHAR(255),
  lbi_conditions VARCHAR(255),
  lbi_gudpstore VARCHAR(255),
  lbi_serial_first VARCHAR(255),
  lbi_serial_last VARCHAR(255),
  maximum_quantity DECIMAL(20,4),
  minimum_quantity DECIMAL(20,4),
  owner_code VARCHAR(255),
  owner_name VARCHAR(255),
  owner_scheme VARCHAR(255),
  owner_type VARCHAR(255),
  replaced_entiref VARCHAR(255),
  replaced_reference VARCHAR(255),
  shelf_quantity DECIMAL(20,4),
  stock_deficit VARCHAR(255),
  stock_print VARCHAR(255),
  stock_quantity DECIMAL(20,4),
  stock_surplus VARCHAR(255),
  tran_code VARCHAR(255),
  tran_time DATETIME,
  tran_yes VARCHAR(255),
  transaction_code VARCHAR(255),
  transaction_yes VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fil_purchlbi (
  cre_code VARCHAR(255),
  gido_lotsnu DECIMAL(20,4),
  lbi_available VARCHAR(255),
  lbi_barcode VARCHAR(255),
  lbi_conditions VARCHAR(255),
  lbi_gudpstore VARCHAR(255),
  lbi_serial_first VARCHAR(255),
  lbi_serial_last VARCHAR(255),
  purc_base VARCHAR(255),
  purc_doct VARCHAR(255),
  purc_gudcde VARCHAR(255),
  purc_refno VARCHAR(255),
  purc_scme VARCHAR(255),
  purc_tamt DECIMAL(20,4),
  purc_time DATETIME,
  purc_tqty DECIMAL(20,4),
  purc_unpr VARCHAR(255),
  purc_unss VARCHAR(255),
  purc_uprc VARCHAR(255),
  purc_usad VARCHAR(255),
  suppl_code VARCHAR(255),
  suppl_name VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fil_purchpdl (
  cre_code VARCHAR(255),
  gide_gudqua DECIMAL(20,4),
  purc_base VARCHAR(255),
  purc_cost VARCHAR(255),
  purc_doct VARCHAR(255),
  purc_gudcde VARCHAR(255),
  purc_refno VARCHAR(255),
  purc_scme VARCHAR(255),
  purc_tamt DECIMAL(20,4),
  purc_time DATETIME,
  purc_tqty DECIMAL(20,4),
  purc_unpr VARCHAR(255),
  purc_unss VARCHAR(255),
  purc_uprc VARCHAR(255),
  purc_usad VARCHAR(255),
  suppl_code VARCHAR(255),
  suppl_name VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fil_stock (
  code_prefix VARCHAR(255),
  entire_refno VARCHAR(255),
  expiry_days VARCHAR(255),
  firm_no VARCHAR(255),
  lbi_count VARCHAR(255),
  pdl_count VARCHAR(255),
  reference_number VARCHAR(255),
  stock_remark VARCHAR(255),
  tran_code VARCHAR(255),
  tran_time DATETIME,
  transaction_code VARCHAR(255),
  transaction_yes VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fin_invalid_state (
  autrefield1 VARCHAR(255),
  cdslstate VARCHAR(255),
  cnoiff_cli VARCHAR(255),
  cnoiffrando VARCHAR(255),
  cnonewcli VARCHAR(255),
  cnowaveend VARCHAR(255),
  cnowavest VARCHAR(255),
  ep_output VARCHAR(255),
  invalidstate VARCHAR(255),
  stcodeu VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.fir_oic_master_new (
  agent_id VARCHAR(255),
  agent_name VARCHAR(255),
  branch VARCHAR(255),
  district VARCHAR(255),
  existinginstitutionid VARCHAR(255),
  locality VARCHAR(255),
  pincode VARCHAR(255),
  region VARCHAR(255),
  state VARCHAR(255),
  state_code VARCHAR(255),
  taluka VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.firm_years (
  company_id VARCHAR(255),
  firm_number VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.firminfo (
  brncode VARCHAR(255),
  fnyear VARCHAR(255),
  frimcode VARCHAR(255),
  hsralgenabled VARCHAR(255),
  oldip VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.genmst (
  category VARCHAR(255),
  description VARCHAR(255),
  empfkey VARCHAR(255),
  lockflag VARCHAR(255),
  shortval VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.h_data_hdr01 (
  digitalv3timestamp TIMESTAMP NULL,
  formcode VARCHAR(255),
  identifier VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ie (
  autobranch VARCHAR(255),
  companycode VARCHAR(255),
  ddocnumber VARCHAR(255),
  doccode VARCHAR(255),
  docdate DATETIME,
  isin VARCHAR(255),
  suffix VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.iejrl (
  amount DECIMAL(20,4),
  applicantbranch VARCHAR(255),
  autobranch VARCHAR(255),
  bcf VARCHAR(255),
  certname VARCHAR(255),
  certnumber VARCHAR(255),
  companycode VARCHAR(255),
  doccode VARCHAR(255),
  issuername VARCHAR(255),
  okqty DECIMAL(20,4),
  packname VARCHAR(255),
  registdate DATETIME,
  scripname VARCHAR(255),
  suffix VARCHAR(255),
  suffixdocnumber VARCHAR(255),
  totalchargeableqty DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldbo.imgastdata (
  appdata1 VARCHAR(255),
  file_name VARCHAR(255),
  firm_number VARCHAR(255),
  form_code VARCHAR(255),
  image VARCHAR(255),
  image_date DATETIME,
  modified_date DATETIME,
  source_code VARCHAR(255),
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.intcontmast (
  billownid VARCHAR(255),
  birthdate DATETIME,
  cgrpcode VARCHAR(255),
  chargedate DATETIME,
  citycode VARCHAR(255),
  clientid VARCHAR(255),
  comm_mode VARCHAR(255),
  countrycode VARCHAR(255),
  dpid VARCHAR(255),
  dpname VARCHAR(255),
  emailid1 VARCHAR(255),
  emailid2 VARCHAR(255),
  fathername VARCHAR(255),
  gender VARCHAR(255),
  ind_income VARCHAR(255),
  isnorefral VARCHAR(255),
  local_add1 VARCHAR(255),
  local_add2 VARCHAR(255),
  local_add3 VARCHAR(255),
  local_add4 VARCHAR(255),
  mobileno VARCHAR(255),
  nadref VARCHAR(255),
  namesadd1 VARCHAR(255),
  namesadd2 VARCHAR(255),
  namesadd3 VARCHAR(255),
  namesadd4 VARCHAR(255),
  networth VARCHAR(255),
  occupation VARCHAR(255),
  pan VARCHAR(255),
  pincode VARCHAR(255),
  statecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.isetng (
  centrycd VARCHAR(255),
  cvalue VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.isin (
  companycode VARCHAR(255),
  isin VARCHAR(255),
  scrip VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.journal (
  booktype VARCHAR(255),
  branchcode VARCHAR(255),
  chsnsaccode VARCHAR(255),
  exchange VARCHAR(255),
  firmnumber VARCHAR(255),
  jvdate DATETIME,
  jvnumber VARCHAR(255),
  nentrytype VARCHAR(255),
  nfinancialyear VARCHAR(255),
  nincomeflag VARCHAR(255),
  njournaltype SMALLINT,
  nproductcode VARCHAR(255),
  vallan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.journdc (
  cinvoicenumber VARCHAR(255),
  dinvoicedate DATETIME,
  firmnumber VARCHAR(255),
  jorder VARCHAR(255),
  jvcredit VARCHAR(255),
  jvdate DATETIME,
  jvdebit VARCHAR(255),
  jvdesc1 VARCHAR(255),
  jvdesc2 VARCHAR(255),
  jvdesc3 VARCHAR(255),
  jvdesc4 VARCHAR(255),
  jvnumber VARCHAR(255),
  jvoowncode VARCHAR(255),
  jvpos VARCHAR(255),
  nfinancialyear VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.kraaddproofm (
  ckyc_ind VARCHAR(255),
  docdesc VARCHAR(255),
  lstcd VARCHAR(255),
  lstname VARCHAR(255),
  subtype VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.kyc_proofnaturemaster (
  active_flag VARCHAR(255),
  proofnatureid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ldfibs (
  brcode VARCHAR(255),
  code VARCHAR(255),
  crealfamilycode VARCHAR(255),
  ctermcode VARCHAR(255),
  fibsacct VARCHAR(255),
  firmnumber VARCHAR(255),
  oowncode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ldt_clientmast (
  code_prefix VARCHAR(255),
  firm_no VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.ledger (
  accountnumber VARCHAR(255),
  clastampon DATETIME,
  dlastcigdate DATETIME,
  dlastcignore VARCHAR(255),
  email VARCHAR(255),
  emailfamily VARCHAR(255),
  firmnumber VARCHAR(255),
  mlastremarks VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.member_type_dltm (
  ctm_description VARCHAR(255),
  ctm_exchangecode VARCHAR(255),
  ctm_membertypecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.microbankdetails (
  bank VARCHAR(255),
  bankcode VARCHAR(255),
  bi VARCHAR(255),
  firmno VARCHAR(255),
  sactive VARCHAR(255),
  uniqueno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.mr (
  amount DECIMAL(20,4),
  applicantbranch VARCHAR(255),
  bcf VARCHAR(255),
  certname VARCHAR(255),
  certnumber VARCHAR(255),
  companycode VARCHAR(255),
  ddocnumber VARCHAR(255),
  delputin VARCHAR(255),
  docdate DATETIME,
  isin VARCHAR(255),
  issuername VARCHAR(255),
  okqty DECIMAL(20,4),
  packname VARCHAR(255),
  payamt DECIMAL(20,4),
  regisdate DATETIME,
  scripname VARCHAR(255),
  totalchargeableqty DECIMAL(20,4),
  transactiondate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.ms_state (
  ste_cd VARCHAR(255),
  ste_nm VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.mspf (
  accountnumber VARCHAR(255),
  firmnumber VARCHAR(255),
  neftaccountnumber VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.mt_city (
  cty_cd VARCHAR(255),
  cty_nm VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.multidppandekyc (
  automatic_flag VARCHAR(255),
  client_code VARCHAR(255),
  dautomatic_flag VARCHAR(255),
  demat_accno VARCHAR(255),
  dp_firm VARCHAR(255),
  dpid VARCHAR(255),
  primary_hldr_pan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.multiisin (
  fm_c VARCHAR(255),
  isin_c VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.nationality (
  active VARCHAR(255),
  ekycnationstatusid VARCHAR(255),
  nationality VARCHAR(255),
  statuscode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.newekyc (
  formcode VARCHAR(255),
  formstatus VARCHAR(255),
  submiton DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.nominee_gurdian_details (
  cnmgvid VARCHAR(255),
  dnmgdob DATE,
  formcode VARCHAR(255),
  iguarad1 VARCHAR(255),
  iguarad2 VARCHAR(255),
  iguarad3 VARCHAR(255),
  iguarcity VARCHAR(255),
  iguarcountry VARCHAR(255),
  iguaremail VARCHAR(255),
  iguarfirstn VARCHAR(255),
  iguarinsec VARCHAR(255),
  iguarlastn VARCHAR(255),
  iguarmiddlen VARCHAR(255),
  iguarpan VARCHAR(255),
  iguarphone VARCHAR(255),
  iguarpin VARCHAR(255),
  iguarrelcode VARCHAR(255),
  iguarresidualind VARCHAR(255),
  iguarstate VARCHAR(255),
  iguaruid VARCHAR(255),
  iguaruidverification VARCHAR(255),
  inomad1 VARCHAR(255),
  inomad2 VARCHAR(255),
  inomad3 VARCHAR(255),
  inomcity VARCHAR(255),
  inomcountry VARCHAR(255),
  inomfcc VARCHAR(255),
  inomfirstn VARCHAR(255),
  inomineedob DATE,
  inomineeemail VARCHAR(255),
  inomineeminor VARCHAR(255),
  inomineephone VARCHAR(255),
  inomineeresidualind VARCHAR(255),
  inomineeuid VARCHAR(255),
  inomineeuidverification VARCHAR(255),
  inomlastn VARCHAR(255),
  inommiddlen VARCHAR(255),
  inompan VARCHAR(255),
  inompin VARCHAR(255),
  inomprfix VARCHAR(255),
  inomproofid VARCHAR(255),
  inomshare VARCHAR(255),
  inomstate VARCHAR(255),
  inomvidno VARCHAR(255),
  irelation VARCHAR(255),
  irelcode VARCHAR(255),
  nmgprfix VARCHAR(255),
  nomineeno VARCHAR(255),
  nomobtain VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.nvinfo (
  keyfields VARCHAR(255),
  nvcdattime DATETIME,
  nvcfield VARCHAR(255),
  nvcfile VARCHAR(255),
  nvckey VARCHAR(255),
  nvcmaxuidno VARCHAR(255),
  nvcme_lcby VARCHAR(255),
  nvcstate VARCHAR(255),
  nvdhdate DATETIME,
  nvhmaxcode VARCHAR(255),
  nvino VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.occparea (
  ekyccanid VARCHAR(255),
  ekycvalidateid VARCHAR(255),
  occpid VARCHAR(255),
  occptype VARCHAR(255),
  pan2status VARCHAR(255),
  rowid BIGINT NOT NULL AUTO_INCREMENT UNIQUE   -- Oracle's ROWID pseudo-column (ROWIDTOCHAR(rowid), EKyc EkycData.MasterDetails.cs)
);
CREATE TABLE IF NOT EXISTS ldbo.occupationmaster (
  active_flag VARCHAR(255),
  occupmastercode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.options (
  canifscmasterallowall VARCHAR(255),
  canmaster VARCHAR(255),
  firmno VARCHAR(255),
  valdate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.patboktyp (
  bookdescrip VARCHAR(255),
  booktype VARCHAR(255),
  booktypes VARCHAR(255),
  descrip VARCHAR(255),
  ledger VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.patboktype (
  bookdescrip VARCHAR(255),
  booktype VARCHAR(255),
  booktypes VARCHAR(255),
  descrip VARCHAR(255),
  ledger VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.pincitymaster (
  active_flag VARCHAR(255),
  citymastercode VARCHAR(255),
  pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.portfolioopeningrate (
  clientcode VARCHAR(255),
  createdon DATETIME,
  firmno VARCHAR(255),
  marketprice DECIMAL(20,4),
  modified VARCHAR(255),
  scripcode VARCHAR(255),
  sourcebranchcode VARCHAR(255),
  stockcategory VARCHAR(255),
  weightedprice DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldbo.prdctclose_vw (
  branchcode VARCHAR(255),
  pclosingrate VARCHAR(255),
  prdctcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.prdctrate_stt (
  prdctcode VARCHAR(255),
  prdctrate VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.privacy (
  priorityvalue VARCHAR(255),
  privkeyname VARCHAR(255),
  privvalue VARCHAR(255),
  remarks VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.quavevik_commsch_mst (
  actype VARCHAR(255),
  bsefobrkac VARCHAR(255),
  cdgrpid VARCHAR(255),
  curbrkac VARCHAR(255),
  effdt VARCHAR(255),
  eqbrkac VARCHAR(255),
  icexbrkac VARCHAR(255),
  mcxbrkac VARCHAR(255),
  ncdexbrkac VARCHAR(255),
  nmcebrkac VARCHAR(255),
  nsefobrkac VARCHAR(255),
  schcd VARCHAR(255),
  schstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.quavevik_exchmst (
  cmbpseg VARCHAR(255),
  exch VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.quavevik_newekyc_rel (
  address VARCHAR(255),
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  address3 VARCHAR(255),
  module_code VARCHAR(255),
  pincd VARCHAR(255),
  relcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.raise_backofficetsk (
  bostatus VARCHAR(255),
  formcode VARCHAR(255),
  formdetailcnt VARCHAR(255),
  tskfrmappprocessflag VARCHAR(255),
  ugmmoutstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.rbcategory (
  code VARCHAR(255),
  description VARCHAR(255),
  dseqno VARCHAR(255),
  rcatclass VARCHAR(255),
  rcategdesc VARCHAR(255),
  rcategory VARCHAR(255),
  typekey VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.residentialstatus (
  ekycvalidateid VARCHAR(255),
  pan2status VARCHAR(255),
  residentialstatus VARCHAR(255),
  residentialstatuscode VARCHAR(255),
  rowid BIGINT NOT NULL AUTO_INCREMENT UNIQUE   -- Oracle's ROWID pseudo-column (ROWIDTOCHAR(rowid), EKyc EkycData.MasterDetails.cs)
);
CREATE TABLE IF NOT EXISTS ldbo.reviewbankmaster (
  bankallowflag VARCHAR(255),
  consname VARCHAR(255),
  firmnum VARCHAR(255),
  micr_code VARCHAR(255),
  mmid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.rpa_sdtl (
  rel_docstatus VARCHAR(255),
  rpa_refcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.rslaspp_clt_app_log_vw (
  acct_no VARCHAR(255),
  app_bp_id VARCHAR(255),
  appl_id VARCHAR(255),
  appl_name VARCHAR(255),
  bp_id VARCHAR(255),
  description VARCHAR(255),
  reference1 VARCHAR(255),
  reference2 VARCHAR(255),
  reference3 VARCHAR(255),
  stage_id VARCHAR(255),
  sub_stage_id VARCHAR(255),
  uci_id VARCHAR(255),
  updt_timestamp DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.scripmovements_vw (
  clientcode VARCHAR(255),
  firmno VARCHAR(255),
  fltrdqty DECIMAL(20,4),
  modified VARCHAR(255),
  quantity DECIMAL(20,4),
  scripcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.server_settings (
  client_settings_url_sequence VARCHAR(255),
  server_url VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.settings (
  digio_esignhot VARCHAR(255),
  digio_expirydays VARCHAR(255),
  digio_hot VARCHAR(255),
  digio_key VARCHAR(255),
  digio_key1 VARCHAR(255),
  digio_key2 VARCHAR(255),
  digio_key3 VARCHAR(255),
  digio_keyid VARCHAR(255),
  digio_keyid1 VARCHAR(255),
  digio_keyid2 VARCHAR(255),
  digio_keyid3 VARCHAR(255),
  digio_secretkey VARCHAR(255),
  digio_secretkey3 VARCHAR(255),
  digio_signner1 VARCHAR(255),
  digio_signner2 VARCHAR(255),
  digio_signner3 VARCHAR(255),
  firm_number VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.settingslist (
  active_flag VARCHAR(255),
  code VARCHAR(255),
  name VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.settlement (
  book_type VARCHAR(255),
  exchange_code VARCHAR(255),
  programe_used VARCHAR(255),
  receipt_run_date DATETIME,
  settdate DATETIME,
  settlement_status VARCHAR(255),
  settlementno VARCHAR(255),
  tradedate DATETIME,
  updated_by VARCHAR(255),
  updated_on DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.settlement_cdsl_instr_dtls (
  sci_status VARCHAR(255),
  sci_trxnno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.settlement_cdsl_trns_dtl (
  scd_cltdpid VARCHAR(255),
  scd_dpid VARCHAR(255),
  scd_status VARCHAR(255),
  scd_trxnno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.setup (
  category VARCHAR(255),
  code VARCHAR(255),
  description VARCHAR(255),
  tailoredreq VARCHAR(255),
  typekey VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.sofmast (
  account_opening_date DATETIME,
  account_type VARCHAR(255),
  accounttype_opted_chqbook_facility VARCHAR(255),
  addressprooffromaadhaar VARCHAR(255),
  annual_taxflag VARCHAR(255),
  cheque_book_leaves_required VARCHAR(255),
  chequefacilityrequired VARCHAR(255),
  dp_opt VARCHAR(255),
  finalcustomername_blank VARCHAR(255),
  finaldateofbirth_blank VARCHAR(255),
  finalfathername_blank VARCHAR(255),
  focused_area_products VARCHAR(255),
  nomination_required VARCHAR(255),
  smsrequired VARCHAR(255),
  t_cform VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.state (
  active_flag VARCHAR(255),
  country VARCHAR(255),
  description VARCHAR(255),
  state VARCHAR(255),
  state_id VARCHAR(255),
  statecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.stockmovement (
  category VARCHAR(255),
  clientcode VARCHAR(255),
  companycode VARCHAR(255),
  fnyear VARCHAR(255),
  quantity DECIMAL(20,4),
  stockcategory VARCHAR(255),
  stockcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.subbrokers (
  name VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.sy_app_messages (
  cfirm VARCHAR(255),
  cmessages VARCHAR(255),
  ddate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.sy_referral_dtl (
  cchooseyourrewards VARCHAR(255),
  cfirm VARCHAR(255),
  cinterestedin VARCHAR(255),
  cmobileno VARCHAR(255),
  crefclientcode VARCHAR(255),
  creferralname VARCHAR(255),
  daction DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.syacco_attri (
  caccode VARCHAR(255),
  cattriname VARCHAR(255),
  cattrivalue VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.syaccount_mst (
  caccname VARCHAR(255),
  caccode VARCHAR(255),
  cbillmobno VARCHAR(255),
  cdistname VARCHAR(255),
  cmobile VARCHAR(255),
  ctalukaname VARCHAR(255),
  cvillagename VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.syadvtdet (
  cadtbdesc0 VARCHAR(255),
  cadtbtype0 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.syadvtmst (
  cadtbtcode VARCHAR(255),
  cadtbtype0 VARCHAR(255),
  ddate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.systemparameters (
  cfirmno VARCHAR(255),
  cparamname VARCHAR(255),
  cparamvalue VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tb_cdsl_state (
  autvchfield1 VARCHAR(255),
  cdslstate VARCHAR(255),
  invalidstate VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tb_city (
  citcodeu VARCHAR(255),
  stcodeu VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tb_pre_common (
  activestatus VARCHAR(255),
  autrefield1 VARCHAR(255),
  autrefield7 VARCHAR(255),
  fullcode VARCHAR(255),
  guardiantype VARCHAR(255),
  locode VARCHAR(255),
  loname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tb_proof_document (
  activestatus VARCHAR(255),
  formcode VARCHAR(255),
  precode VARCHAR(255),
  prename VARCHAR(255),
  required VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tb_state (
  autrefield24 VARCHAR(255),
  autvchfield24 VARCHAR(255),
  stcodeu VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblatompaymentgateway (
  cbankcode VARCHAR(255),
  cchannelid VARCHAR(255),
  ccurrency VARCHAR(255),
  cdiscriminator VARCHAR(255),
  cexchangecode VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cloginid VARCHAR(255),
  cmerchantid VARCHAR(255),
  cntpvkey VARCHAR(255),
  cpassword VARCHAR(255),
  cproductid VARCHAR(255),
  csignature_request VARCHAR(255),
  csignature_response VARCHAR(255),
  ctpvkey VARCHAR(255),
  cupdatedirectlimit VARCHAR(255),
  curl VARCHAR(255),
  cvoucherseries VARCHAR(255),
  ntransactionamt DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldbo.tblbankbranchreq (
  cbankbranchcode VARCHAR(255),
  cbankcode VARCHAR(255),
  cfirmnumber VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblbills (
  xbalanceafterpaymentperiod DECIMAL(20,4),
  xbalancewithinpaymentperiod DECIMAL(20,4),
  xbillamt DECIMAL(20,4),
  xbillcode VARCHAR(255),
  xbilldate DATETIME,
  xbillmonth INT,
  xbillyear INT,
  xbranchcode VARCHAR(255),
  xcategorycode VARCHAR(255),
  xclientcode VARCHAR(255),
  xduedate DATETIME,
  xfirmnumber VARCHAR(255),
  xmachineno VARCHAR(255),
  xrecordtype VARCHAR(255),
  xzonecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblbranches (
  xbranchname VARCHAR(255),
  xmachineno VARCHAR(255),
  xstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblclientrequestdetails (
  cclientcode VARCHAR(255),
  cfilename VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cmobile VARCHAR(255),
  creturnmessage VARCHAR(255),
  crmfilename VARCHAR(255),
  csendermessage VARCHAR(255),
  cstatus VARCHAR(255),
  ddateofreceipt DATETIME,
  dreturndate DATETIME,
  nimeinumber BIGINT,
  nparenttokennumber BIGINT,
  ntokennumber BIGINT,
  preturnimage LONGBLOB,
  psenderimage LONGBLOB
);
CREATE TABLE IF NOT EXISTS ldbo.tblclientuccdetail (
  cclientcode VARCHAR(255),
  cfirmnumber VARCHAR(255),
  ddateofbirth DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.tblclrecorders (
  caccountnumber VARCHAR(255),
  cclientcode VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cifsccode VARCHAR(255),
  corderid VARCHAR(255),
  corderstatus VARCHAR(255),
  dorderdate DATETIME,
  namount DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldbo.tblexchangeparameters (
  cbookequalbrokerage VARCHAR(255),
  cexchangecode VARCHAR(255),
  cfayear VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cmembershipcode VARCHAR(255),
  coperation VARCHAR(255),
  csebiregistrationnumber VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblfinentrypurpose (
  cpurpose VARCHAR(255),
  ncode BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblfirmbehaviour (
  cfirmnumber VARCHAR(255),
  ntplus2ageing BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblfirmcreation (
  caddress1 VARCHAR(255),
  caddress2 VARCHAR(255),
  caddress3 VARCHAR(255),
  cbackupreminder VARCHAR(255),
  ccompliancecontact VARCHAR(255),
  ccomplianceemailid VARCHAR(255),
  ccomplianceofficer VARCHAR(255),
  cconnection VARCHAR(255),
  ccustemailid VARCHAR(255),
  ccusttelnumber VARCHAR(255),
  cdatadirectory VARCHAR(255),
  cdatadrive VARCHAR(255),
  cdatasourcename VARCHAR(255),
  cdatastore VARCHAR(255),
  cemailid VARCHAR(255),
  cendfinancialyear VARCHAR(255),
  cfaxnumber VARCHAR(255),
  cfirmcode VARCHAR(255),
  cfirmname VARCHAR(255),
  cregaddress1 VARCHAR(255),
  cregaddress2 VARCHAR(255),
  cregaddress3 VARCHAR(255),
  cshortname VARCHAR(255),
  cstartfinancialyear VARCHAR(255),
  ctechemailid VARCHAR(255),
  ctechtelnumber VARCHAR(255),
  ctelephonenumber VARCHAR(255),
  cuserfirmcode VARCHAR(255),
  nclientlevel BIGINT,
  ncommodity BIGINT,
  nignoremasterpickup BIGINT,
  nignoreriskbeneficiary BIGINT,
  nignoreriskfinancial BIGINT,
  nignorerisktrade BIGINT,
  nignoreterminalpickup BIGINT,
  nnbfcfirm BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblfirmoper (
  cfirmnumber VARCHAR(255),
  cldfy VARCHAR(255),
  coperator VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblholidaymaster (
  cfirmnumber VARCHAR(255),
  dholiday DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.tblhtmlimage (
  cfirmnumber VARCHAR(255),
  cspecialmessage VARCHAR(255),
  pcontractlogoimage LONGBLOB
);
CREATE TABLE IF NOT EXISTS ldbo.tblipvdetails (
  ccheckername VARCHAR(255),
  ccheckerremarks VARCHAR(255),
  cclientcode VARCHAR(255),
  cdocumenttype VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cimagefiletype VARCHAR(255),
  cmobile VARCHAR(255),
  cquestions VARCHAR(255),
  cstatus VARCHAR(255) DEFAULT 'PENDING',
  dcheckerdate DATETIME,
  ddateofreceipt DATETIME,
  puploadeddoc LONGBLOB,
  pvideoclip LONGBLOB
);
CREATE TABLE IF NOT EXISTS ldbo.tblipvquestions (
  cquestion VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblmobilelogin (
  cclientcode VARCHAR(255),
  clastlogin VARCHAR(255),
  cmobilepassword VARCHAR(255),
  dlogindate DATETIME,
  nattemptsleft BIGINT,
  npasswordattempt BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tbloptionaccess (
  cfirmnumber VARCHAR(255),
  clogincomputer VARCHAR(255),
  cmenulevelname VARCHAR(255),
  cmenuname VARCHAR(255),
  coperator VARCHAR(255),
  dlddatetime DATETIME,
  naccessedfrom BIGINT,
  naspuniqueid BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblpaymodelookup (
  cacceptedmode VARCHAR(255),
  nvisible BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblpayrequest (
  cclientcode VARCHAR(255),
  crequestprocessed VARCHAR(255),
  drequestdate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.tblpledgeemst (
  cdpcode VARCHAR(255),
  cdpid VARCHAR(255),
  cfirmnumber VARCHAR(255),
  cpledgeename VARCHAR(255),
  nexchangemargin DECIMAL(20,4),
  nfundedstock BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblproduct (
  cfirmnumber VARCHAR(255),
  cproductdescription VARCHAR(255),
  nproductcode BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblrealfamily (
  cfirmnumber VARCHAR(255),
  crealfamilycode VARCHAR(255),
  crealfamilyname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tblsetupparameters (
  callowspecialjv TEXT,
  casiancursegmentaccount TEXT,
  casianfosegmentaccount TEXT,
  casiansegmentaccount TEXT,
  caspemail TEXT,
  cbackupdrive TEXT,
  cbillabove10000 TEXT,
  cbranchcode TEXT,
  cchangemasteracctposting TEXT,
  cchequepath TEXT,
  ccinnumber TEXT,
  ccity TEXT,
  ccontractbillheader TEXT,
  ccontractgenerationatend TEXT,
  ccountryname TEXT,
  cdelrequestendtime TEXT,
  cdemstatement1 TEXT,
  cdemstatement2 TEXT,
  cdemstatement3 TEXT,
  cdemstatement4 TEXT,
  cdmarksame TEXT,
  cdosprintout TEXT,
  cdotexkracompanycode TEXT,
  cemailid TEXT,
  cempcode TEXT,
  cexcludeauction TEXT,
  cfayear TEXT,
  cficode TEXT,
  cfinstatement1 TEXT,
  cfinstatement2 TEXT,
  cfinstatement3 TEXT,
  cfinstatement4 TEXT,
  cfinstatement5 TEXT,
  cfinstatement6 TEXT,
  cfinstatement7 TEXT,
  cfinstatement8 TEXT,
  cfirmnumber TEXT,
  chdfcepay TEXT,
  chelpon TEXT,
  chyperthreadedmode TEXT,
  cignoreprodr TEXT,
  cinstitutionbrokercode TEXT,
  cipvorgcode TEXT,
  cjurisdiction TEXT,
  ckracompanycode TEXT,
  clastpage TEXT,
  cldcdslbackoffice TEXT,
  cldnsdlbackoffice TEXT,
  cmaintainscripwisecharges TEXT,
  cmarginacrosscompanies TEXT,
  cmarstatement1 TEXT,
  cmarstatement2 TEXT,
  cmarstatement3 TEXT,
  cmarstatement4 TEXT,
  cmarstatement5 TEXT,
  cneftpath TEXT,
  cnewversion TEXT,
  cnfdendtime TEXT,
  cnfdstarttime TEXT,
  cnsdlkracompanycode TEXT,
  comgeobrokeracronym TEXT,
  comgeomachineid TEXT,
  cpangir TEXT,
  cpartnershipfirm TEXT,
  cpathforcams TEXT,
  cpoastockacrosscompanies TEXT,
  cproductseperatebrokerage TEXT,
  cprt80132 TEXT,
  cregioncode TEXT,
  croundoffnetamount TEXT,
  crundate TEXT,
  cruntime TEXT,
  cspecial TEXT,
  cstppathforderft TEXT,
  cstppathfordernsdl TEXT,
  cstppathfordernseit TEXT,
  cstppathforft TEXT,
  cstppathfornsdl TEXT,
  cstppathfornseit TEXT,
  cstppathforomgeocash TEXT,
  cstppathforomgeoder TEXT,
  ctradetimeprint TEXT,
  ctransferpath TEXT,
  cturnoverbrokjv TEXT,
  cwebsite TEXT,
  dfinancialenddate DATETIME,
  dfinancialstartdate DATETIME,
  dglobalenddate DATETIME,
  dglobalstartdate DATETIME,
  dldenddate DATETIME,
  dldstartdate DATETIME,
  nallowmultilogin BIGINT,
  nallowsinglesession BIGINT,
  nallowsinglesignon BIGINT,
  nnbfcbreakupvalue BIGINT,
  nnbfcclientlimit BIGINT,
  nnbfcminimumbalance DECIMAL(20,4),
  nnbfcnetworth BIGINT,
  nsebimtfnetworth BIGINT,
  nsmsprovider BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblsmsprovider (
  cmessagesender VARCHAR(255),
  cphonenocaption VARCHAR(255),
  csmsproviderlink VARCHAR(255),
  csmsuserid VARCHAR(255),
  csmsuseridcaption VARCHAR(255),
  csmsuserpwd VARCHAR(255),
  csmsuserpwdcaption VARCHAR(255),
  ctextcaption VARCHAR(255),
  nfeedid BIGINT,
  nsmsprovider BIGINT
);
CREATE TABLE IF NOT EXISTS ldbo.tblzones (
  xstatus VARCHAR(255),
  xzonecode VARCHAR(255),
  xzonename VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.temp_pan_details (
  district VARCHAR(255),
  pan_number VARCHAR(255),
  pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.template (
  lccategory VARCHAR(255),
  lcdetail2 VARCHAR(255),
  lcdetail3 VARCHAR(255),
  lcdetail4 VARCHAR(255),
  lcdocument VARCHAR(255),
  lcfilename VARCHAR(255),
  lcformcode VARCHAR(255),
  lndetail1 VARCHAR(255),
  lnseq VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tnsdl_evkyc_request_log (
  accountnumber VARCHAR(255),
  branch_code VARCHAR(255),
  clienttype VARCHAR(255),
  eip_tranid VARCHAR(255),
  entrytime DATETIME,
  firm_number VARCHAR(255),
  ifsccode VARCHAR(255),
  remarks VARCHAR(255),
  rrn_no VARCHAR(255),
  sub_broker VARCHAR(255),
  trantype VARCHAR(255),
  usercode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tr (
  amount DECIMAL(20,4),
  applicantbranch VARCHAR(255),
  bcf VARCHAR(255),
  certname VARCHAR(255),
  certnumber VARCHAR(255),
  companycode VARCHAR(255),
  ddocnumber VARCHAR(255),
  docdate DATETIME,
  isin VARCHAR(255),
  issuername VARCHAR(255),
  okqty DECIMAL(20,4),
  packname VARCHAR(255),
  regisdate DATETIME,
  scripname VARCHAR(255),
  totalchargeableqty DECIMAL(20,4),
  transactiondate DATETIME
);
CREATE TABLE IF NOT EXISTS ldbo.trading_account (
  accoun_type VARCHAR(255),
  club_bank_branchcode VARCHAR(255),
  club_bank_compcode VARCHAR(255),
  club_bank_membertype VARCHAR(255),
  exchange_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.transett (
  c_drown_d VARCHAR(255),
  c_drown_f VARCHAR(255),
  c_drown_l VARCHAR(255),
  ex_cm_l VARCHAR(255),
  ex_cow_l VARCHAR(255),
  ex_cr_l VARCHAR(255),
  ex_crs_l VARCHAR(255),
  ex_ord_l VARCHAR(255),
  ex_sendnsdl_l VARCHAR(255),
  fm_c VARCHAR(255),
  n_sebiuccno VARCHAR(255),
  nbrokapp_c VARCHAR(255),
  ucc_c VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.tvariationbbankit (
  batch_no VARCHAR(255),
  comp_code VARCHAR(255),
  doc_type VARCHAR(255),
  item_code VARCHAR(255),
  modi_date DATETIME,
  modified_by VARCHAR(255),
  offerfor_reconqty DECIMAL(20,4),
  procdetail VARCHAR(255),
  recd_wh VARCHAR(255),
  received_at VARCHAR(255),
  recondate DATETIME,
  yr_cd VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.udf_ctlcontrol (
  login_ip_address VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.unitable (
  reqname VARCHAR(255),
  reqtype VARCHAR(255),
  reqvalue VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.user_apu_legaldocvalidation (
  apuleg_loginid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.user_dtl (
  usd_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.user_mst (
  usr_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.useraccess (
  active VARCHAR(255),
  authorised VARCHAR(255),
  brncode VARCHAR(255),
  chgdate DATETIME,
  chgpwd VARCHAR(255),
  depend VARCHAR(255),
  email VARCHAR(255),
  fnyear VARCHAR(255),
  password VARCHAR(255),
  supervisor VARCHAR(255),
  usercred VARCHAR(255),
  username VARCHAR(255),
  usertype VARCHAR(255),
  vfpusrcred VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.userbankaccount (
  accountholdername VARCHAR(255),
  accountnumber VARCHAR(255),
  accounttype VARCHAR(255),
  bankname VARCHAR(255),
  branchaddress VARCHAR(255),
  branchname VARCHAR(255),
  bsebankcode VARCHAR(255),
  bsebankname VARCHAR(255),
  bsename VARCHAR(255),
  formcode VARCHAR(255),
  ifsc VARCHAR(255),
  isprimarybank VARCHAR(255),
  isverifiedthrough VARCHAR(255),
  lockflag VARCHAR(255),
  micr VARCHAR(255),
  ocrdone VARCHAR(255),
  shortval VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.userinfo (
  bank_number VARCHAR(255),
  email VARCHAR(255),
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.v_client_level_trans (
  client_category VARCHAR(255),
  client_category_code VARCHAR(255),
  client_code VARCHAR(255),
  client_type VARCHAR(255),
  client_type_sort_status VARCHAR(255),
  depository VARCHAR(255),
  depository_status VARCHAR(255),
  dpid VARCHAR(255),
  financial_year VARCHAR(255),
  firm_no VARCHAR(255),
  firmname VARCHAR(255),
  isempanel VARCHAR(255),
  offnumber VARCHAR(255),
  open_date DATETIME,
  pan_no VARCHAR(255),
  sebi_regn_date DATETIME,
  trd_segment_activation VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.vw_cntrynm (
  authority_code VARCHAR(255),
  isactive VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.vw_nom_registration (
  huf VARCHAR(255),
  isactive VARCHAR(255),
  modeofoper VARCHAR(255),
  registerno VARCHAR(255),
  relationship VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.vw_state (
  authority_code VARCHAR(255),
  isactive VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.vw_users_account_info (
  account VARCHAR(255),
  accountname1 VARCHAR(255),
  email VARCHAR(255),
  firm_number VARCHAR(255),
  phoneno VARCHAR(255),
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.vw_users_info (
  dummy VARCHAR(1)  -- the code names no column of it
);
CREATE TABLE IF NOT EXISTS ldbo.wkekyc_m (
  and_status VARCHAR(255),
  email_mobile_code VARCHAR(255),
  email_mobile_flag VARCHAR(255),
  n_status VARCHAR(255),
  pan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.wkekyc_y (
  dscr_remarks VARCHAR(255),
  new_scrutiny_remarks VARCHAR(255),
  rejection_codes VARCHAR(255),
  reviewedby VARCHAR(255),
  scrutiny VARCHAR(255),
  scrutiny_date DATETIME,
  sl_number VARCHAR(255),
  slno VARCHAR(255),
  status VARCHAR(255),
  table_name VARCHAR(255),
  user_scrutiny_remarks VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldbo.wtbnk (
  accountnum VARCHAR(255),
  add1 VARCHAR(255),
  add2 VARCHAR(255),
  add3 VARCHAR(255),
  addctrlcode VARCHAR(255),
  are_cd VARCHAR(255),
  bankcode VARCHAR(255),
  bankid VARCHAR(255),
  bankname VARCHAR(255),
  ben_add41 VARCHAR(255),
  ben_add51 VARCHAR(255),
  ben_add61 VARCHAR(255),
  bnk_cd VARCHAR(255),
  bnk_nm VARCHAR(255),
  bnk_typ VARCHAR(255),
  boctrlnum VARCHAR(255),
  branch VARCHAR(255),
  brn_nm VARCHAR(255),
  efdate DATETIME,
  end_ty_dt DATETIME,
  ifsccode VARCHAR(255),
  int_ac_no VARCHAR(255),
  mcr_cd VARCHAR(255),
  micrcode VARCHAR(255),
  micrmatch VARCHAR(255),
  of_cd VARCHAR(255),
  of_nm VARCHAR(255),
  rtgsmat VARCHAR(255),
  servicetype VARCHAR(255),
  store_value VARCHAR(255),
  str_nm VARCHAR(255),
  swiftcode VARCHAR(255)
);

-- ---------------------------------------------------------------- belmera
-- CDSL DP login: the tables 002 reads on its CDSL connection.
CREATE TABLE IF NOT EXISTS belmera.tblclbackoffdetails (
  cclientboid VARCHAR(255),
  cpassword VARCHAR(255),
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS belmera.tblclmast (
  cclientboid VARCHAR(255),
  cclientname VARCHAR(255),
  cclientstatus VARCHAR(255),
  cldclientcode VARCHAR(255),
  nfirmnumber BIGINT,
  cclientshname VARCHAR(255),
  cclientthname VARCHAR(255),
  cclientaddress1 VARCHAR(255),
  cclientaddress2 VARCHAR(255),
  cclientaddress3 VARCHAR(255),
  ccity VARCHAR(255),
  cstate VARCHAR(255),
  ccountry VARCHAR(255),
  cclientpincode VARCHAR(255),
  cclientphonefaxno VARCHAR(255),
  citpannumber VARCHAR(255),
  cbranchcode VARCHAR(255),
  cfamilycode VARCHAR(255),
  ccustomercategory VARCHAR(255),
  ccustomerstatus VARCHAR(255),
  ccustomersubstatus VARCHAR(255),
  cdpstatusdescription VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS belmera.tblcompany (
  ccompanyname VARCHAR(255),
  cdpid VARCHAR(255),
  ndpid BIGINT,
  nfirmnumber BIGINT,
  caddress1 VARCHAR(255),
  caddress2 VARCHAR(255),
  caddress3 VARCHAR(255),
  ccity VARCHAR(255),
  cstate VARCHAR(255),
  cpin VARCHAR(255),
  citpannumber VARCHAR(255),
  ccin VARCHAR(255),
  ctelephone VARCHAR(255),
  cfax VARCHAR(255),
  cemail VARCHAR(255),
  cwebsite VARCHAR(255),
  bcompanylogo LONGBLOB
);
CREATE TABLE IF NOT EXISTS belmera.tbldatesnew (
  dholdingdate DATETIME,
  nfirmnumber BIGINT,
  ntransactionexist BIGINT
);
CREATE TABLE IF NOT EXISTS belmera.tbloptionhis (
  clevelname VARCHAR(255),
  clogincomputer VARCHAR(255),
  cmenuname VARCHAR(255),
  coperator VARCHAR(255),
  ddatetime DATETIME,
  naccessedfrom BIGINT,
  naspuniqueid BIGINT,
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS belmera.tblparameter (
  cmultipledp VARCHAR(255),
  dlastclosingdate DATETIME,
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS belmera.tblsetup (
  cfinancialyear VARCHAR(255),
  nfirmnumber BIGINT
);
-- CDSL DP reports (TelteZa.DAL.Reports: holding, transactions, ledger, notes)
CREATE TABLE IF NOT EXISTS belmera.tblbranch (
  nfirmnumber BIGINT,
  cbranchcode VARCHAR(255),
  cbranchname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS belmera.tblfamily (
  nfirmnumber BIGINT,
  cfamilycode VARCHAR(255),
  cfamilyname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS belmera.tblisin (
  cisincode VARCHAR(255),
  cisinshortname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS belmera.tblholding (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  cisincode VARCHAR(255),
  dholdingdate DATETIME,
  nbalqty DECIMAL(20,4),
  nfreeqty DECIMAL(20,4),
  npledgeqty DECIMAL(20,4),
  nlockinqty DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS belmera.tblclosingrate (
  cisincode VARCHAR(255),
  dratedate DATETIME,
  nrate DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS belmera.tblledger (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  dledgerdate DATETIME,
  cledgervouchernumber VARCHAR(255),
  cledgernarration VARCHAR(255),
  cbankchequeno VARCHAR(255),
  cmode VARCHAR(255),
  nledgerdebitamt DECIMAL(20,4),
  nledgercreditamt DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS belmera.tbltransaction (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  cisincode VARCHAR(255),
  dtransactiondate DATETIME,
  ncdsltransactionno BIGINT,
  ctransactiontype VARCHAR(255),
  ccdsldescription VARCHAR(255),
  ccountersettlementid VARCHAR(255),
  ncrqty DECIMAL(20,4),
  ndrqty DECIMAL(20,4),
  cfreeorder VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS belmera.tblreportnote (
  nfirmnumber BIGINT,
  creportname VARCHAR(255),
  nlineno BIGINT,
  cnote VARCHAR(1000)
);

-- ---------------------------------------------------------------- dpnsdl
-- NSDL DP login: the tables 002 reads on its NSDL connection (and the schema of dpnsdl.fn_decrypt).
CREATE TABLE IF NOT EXISTS dpnsdl.tblclbackoffdetails (
  cclientboid VARCHAR(255),
  cpassword VARCHAR(255),
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblclmast (
  cclientboid VARCHAR(255),
  cclientname VARCHAR(255),
  cclientstatus VARCHAR(255),
  cldclientcode VARCHAR(255),
  nfirmnumber BIGINT,
  cbranchcode VARCHAR(255),
  cfamilycode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblcompany (
  ccompanyname VARCHAR(255),
  cdpid VARCHAR(255),
  ndpid BIGINT,
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS dpnsdl.tbloptionhis (
  clevelname VARCHAR(255),
  clogincomputer VARCHAR(255),
  cmenuname VARCHAR(255),
  coperator VARCHAR(255),
  ddatetime DATETIME,
  naccessedfrom BIGINT,
  naspuniqueid BIGINT,
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblparameter (
  cmultipledp VARCHAR(255),
  dlastclosingdate DATETIME,
  nfirmnumber BIGINT
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblsetup (
  cfinancialyear VARCHAR(255),
  nfirmnumber BIGINT
);
-- NSDL DP client-wise reports (stubs/ldNSDLDLL: holding, transactions, ledger)
CREATE TABLE IF NOT EXISTS dpnsdl.tblisin (
  cisincode VARCHAR(255),
  cisinshortname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblholding (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  cisincode VARCHAR(255),
  dholdingdate DATETIME,
  nbalqty DECIMAL(20,4),
  nfreeqty DECIMAL(20,4),
  npledgeqty DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblclosingrate (
  cisincode VARCHAR(255),
  dratedate DATETIME,
  nrate DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS dpnsdl.tblledger (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  dledgerdate DATETIME,
  cvoucherno VARCHAR(255),
  cnarration VARCHAR(255),
  ndebitamt DECIMAL(20,4),
  ncreditamt DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS dpnsdl.tbltransaction (
  nfirmnumber BIGINT,
  cclientboid VARCHAR(255),
  cisincode VARCHAR(255),
  dtransactiondate DATETIME,
  ctransactionno VARCHAR(255),
  ctransactiontype VARCHAR(255),
  cnarration VARCHAR(255),
  ncrqty DECIMAL(20,4),
  ndrqty DECIMAL(20,4)
);

-- ---------------------------------------------------------------- ldccm
-- CCM login: the unqualified tables of NewEkyc (run on the LD or the CCM connection; both hold them).
CREATE TABLE IF NOT EXISTS ldccm.ait (
  defaultdoc VARCHAR(255),
  delcha VARCHAR(255),
  deldoc VARCHAR(255),
  is_active VARCHAR(255),
  lieledger VARCHAR(255),
  lieparty VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.aitdigilocker (
  datarecieved DATETIME,
  documentno VARCHAR(255),
  form_code VARCHAR(255),
  lieledger VARCHAR(255),
  panno VARCHAR(255),
  sourcefrom VARCHAR(255),
  success VARCHAR(255),
  unqid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.app_source (
  appname VARCHAR(255),
  code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.bank_code_master (
  bankcode VARCHAR(255),
  bankname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.bank_health_api_info (
  created_dt DATETIME,
  response VARCHAR(255),
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.branch_dltm (
  cbu_branchaddress VARCHAR(255),
  cbu_branchcode VARCHAR(255),
  cbu_contactno VARCHAR(255),
  cbu_detaildesc VARCHAR(255),
  cbu_emailaddress VARCHAR(255),
  cbu_fullname VARCHAR(255),
  cbu_pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.broker_cert_master (
  alive VARCHAR(255),
  category VARCHAR(255),
  certkey VARCHAR(255),
  channel_id VARCHAR(255),
  credentials VARCHAR(255),
  password VARCHAR(255),
  serialnumber VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.broker_esign_cert_master (
  alive VARCHAR(255),
  bankcode VARCHAR(255),
  bankname VARCHAR(255),
  brokerno VARCHAR(255),
  cert VARCHAR(255),
  certkey VARCHAR(255),
  created_by VARCHAR(255),
  created_dt DATETIME,
  edited_by VARCHAR(255),
  edited_dt DATETIME,
  eformsubmissionurl VARCHAR(255),
  esignresponseurl VARCHAR(255),
  esignurl VARCHAR(255),
  passwrd VARCHAR(255),
  prev_edited_by VARCHAR(255),
  prev_edited_dt DATETIME,
  pswd VARCHAR(255),
  secondaryurl VARCHAR(255),
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.citystatemaster (
  active_flag VARCHAR(255),
  citymastercode VARCHAR(255),
  citystatecode VARCHAR(255),
  citystatecodeut VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.clfdo (
  amlpersoff VARCHAR(255),
  amlpolaml VARCHAR(255),
  amlpolcust VARCHAR(255),
  birthadr VARCHAR(255),
  birthrec VARCHAR(255),
  cmnques VARCHAR(255),
  crsnotification VARCHAR(255),
  docblob LONGBLOB,
  docdetails1 VARCHAR(255),
  docdetails2 VARCHAR(255),
  docdetails3 VARCHAR(255),
  docdetails4 VARCHAR(255),
  doctype VARCHAR(255),
  exsameasregkey VARCHAR(255),
  filename VARCHAR(255),
  formcode VARCHAR(255),
  lodrbankcr VARCHAR(255),
  lodrbranch VARCHAR(255),
  lodrca VARCHAR(255),
  lodremailat VARCHAR(255),
  lodrofcaddr VARCHAR(255),
  lodrofcnum VARCHAR(255),
  lodrpanven VARCHAR(255),
  lodrpwrattr VARCHAR(255),
  lodrrenew VARCHAR(255),
  lodrteamnm VARCHAR(255),
  lseasreglic VARCHAR(255),
  mfdul VARCHAR(255),
  publicdir VARCHAR(255),
  publicmngr VARCHAR(255),
  publictrust VARCHAR(255),
  pubserv VARCHAR(255),
  sebi VARCHAR(255),
  seq VARCHAR(255),
  svblpurked VARCHAR(255),
  tds VARCHAR(255),
  trdmark VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.clfhd (
  capchaflag VARCHAR(255),
  ekycdate DATETIME,
  formcode VARCHAR(255),
  proptype VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.client_sdtl (
  active_yn TEXT,
  bookingbranchaddress TEXT,
  bookingbranchcode TEXT,
  bookingbranchcontactno TEXT,
  bookingbranchdesc TEXT,
  bookingbranchemail TEXT,
  bookingbranchname TEXT,
  bookingbranchpincode TEXT,
  cbu_depositdesc TEXT,
  cli_2faaddrchangecount TEXT,
  cli_2fanomineeno TEXT,
  cli_2faphoneno TEXT,
  cli_ageadvisorycnt TEXT,
  cli_alicechangecount TEXT,
  cli_antitransdp TEXT,
  cli_antitransholding TEXT,
  cli_antitransreferbank TEXT,
  cli_authlettersamemaq TEXT,
  cli_bankchangecount TEXT,
  cli_bankmandprocess TEXT,
  cli_billclearbank TEXT,
  cli_billcourier TEXT,
  cli_billsendviacol TEXT,
  cli_branchcode TEXT,
  cli_bulkbill TEXT,
  cli_cdslclid TEXT,
  cli_cdsldpid TEXT,
  cli_cdslidcrdate DATETIME,
  cli_cdslremarks TEXT,
  cli_cdslrespallholdings TEXT,
  cli_cdslrespperemat TEXT,
  cli_cdsltransferid TEXT,
  cli_cdsltransfreedp TEXT,
  cli_cdsltransfreeholding TEXT,
  cli_cdsltransholdings TEXT,
  cli_cdsltranspasswd TEXT,
  cli_checkingescrow TEXT,
  cli_citytype TEXT,
  cli_clibilldp TEXT,
  cli_clientcode TEXT,
  cli_clientname TEXT,
  cli_cliid TEXT,
  cli_cmlticommoff TEXT,
  cli_cmltiinput TEXT,
  cli_cmltitycode TEXT,
  cli_commnumber1 TEXT,
  cli_commnumber2 TEXT,
  cli_commnumber3 TEXT,
  cli_commnumber4 TEXT,
  cli_commnumber5 TEXT,
  cli_commnumber6 TEXT,
  cli_commvalidupto1 TEXT,
  cli_commvalidupto2 TEXT,
  cli_commvalidupto3 TEXT,
  cli_commvalidupto4 TEXT,
  cli_commvalidupto5 TEXT,
  cli_commvalidupto6 TEXT,
  cli_concltype TEXT,
  cli_contaddress1 TEXT,
  cli_contaddress2 TEXT,
  cli_contaddress3 TEXT,
  cli_contaddresspincode TEXT,
  cli_contmobile1 TEXT,
  cli_daultmode TEXT,
  cli_disablebilldet TEXT,
  cli_dispmaddress TEXT,
  cli_doccmpltd TEXT,
  cli_dotexternalremark TEXT,
  cli_dotexternalstatus TEXT,
  cli_dpbankacc TEXT,
  cli_eboardency TEXT,
  cli_ekycallowtrade TEXT,
  cli_ekycsno TEXT,
  cli_emailadd TEXT,
  cli_emergconnless24hrs TEXT,
  cli_esignoncdsl TEXT,
  cli_extraccessdesc TEXT,
  cli_fatcatype TEXT,
  cli_fathername TEXT,
  cli_faxno TEXT,
  cli_formno TEXT,
  cli_formremarks TEXT,
  cli_formstatus TEXT,
  cli_gardname TEXT,
  cli_govtbusiness TEXT,
  cli_govtlicense TEXT,
  cli_haspan TEXT,
  cli_hasuid TEXT,
  cli_hasvoterid TEXT,
  cli_idmandatory TEXT,
  cli_incorporatedate DATETIME,
  cli_ipvdate DATETIME,
  cli_jurisdiction TEXT,
  cli_keraname TEXT,
  cli_lefpassbook TEXT,
  cli_linkclientcode TEXT,
  cli_linkclientname TEXT,
  cli_loginid TEXT,
  cli_longmandaliceno TEXT,
  cli_maritalstatus TEXT,
  cli_mcxcommoff TEXT,
  cli_mcxremarks TEXT,
  cli_mednomineename TEXT,
  cli_mednomineerelation TEXT,
  cli_mfschdelflag TEXT,
  cli_mfsource TEXT,
  cli_mftradedefinition TEXT,
  cli_nmninee TEXT,
  cli_nmnineename TEXT,
  cli_nmnineerelation TEXT,
  cli_nrimobileno TEXT,
  cli_nsdlidcrdate DATETIME,
  cli_padesc TEXT,
  cli_panverifieby TEXT,
  cli_panverifieddate DATETIME,
  cli_permaddress TEXT,
  cli_permcitycode TEXT,
  cli_permcountrycode1 TEXT,
  cli_permcountryname1 TEXT,
  cli_poastatus TEXT,
  cli_registrationdate DATETIME,
  cli_respwithdrawal TEXT,
  cli_restrictionremales TEXT,
  cli_rpaddress TEXT,
  cli_rpemailid TEXT,
  cli_rpmobileno TEXT,
  cli_rpnonresidential TEXT,
  cli_rppan TEXT,
  cli_rppincode TEXT,
  cli_scaamount DECIMAL(20,4),
  cli_scaduration TEXT,
  cli_scarecpmode TEXT,
  cli_shortmandaliceno TEXT,
  cli_smsalertmobileno TEXT,
  cli_spousename TEXT,
  cli_stampcharge TEXT,
  cli_statementmode TEXT,
  cli_stateperiod TEXT,
  cli_tntrequired TEXT,
  cli_tradingname TEXT,
  cli_transdp TEXT,
  cli_transreferbank TEXT,
  cli_ugcnumber TEXT,
  cli_ugctrnmode TEXT,
  cli_websiteaddress TEXT,
  cli_wfstatus TEXT,
  csd_status TEXT,
  csi_status TEXT,
  email TEXT,
  exchange TEXT,
  iad_docstatus TEXT,
  usr_desig TEXT,
  usr_fullname TEXT,
  usr_signature TEXT
);
CREATE TABLE IF NOT EXISTS ldccm.company_exchange_dltm (
  trade_exchange_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.companyexchange_member_mapping (
  exchmap_cexchange VARCHAR(255),
  exchmap_cexcode VARCHAR(255),
  exchmap_cmembertype VARCHAR(255),
  exchmap_mmemcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.contract (
  code VARCHAR(255),
  contract VARCHAR(255),
  contractdate DATETIME,
  egroup VARCHAR(255),
  ekycsteps VARCHAR(255),
  exchange VARCHAR(255),
  firmnumber VARCHAR(255),
  formnumber VARCHAR(255),
  nproductcode VARCHAR(255),
  vallan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.contractuplmaster (
  introducer VARCHAR(255),
  introducername VARCHAR(255),
  marginval VARCHAR(255),
  sactive VARCHAR(255),
  smarginval VARCHAR(255),
  uniqueno VARCHAR(255),
  uplratecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.country (
  active_flag VARCHAR(255),
  countrycode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.delivery_detail (
  formcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.digilockerkycrequeststatus10 (
  formcode VARCHAR(255),
  identifier VARCHAR(255),
  kycrequestid VARCHAR(255),
  kyre_modf_tms TIMESTAMP NULL,
  kyre_stat VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.ekyc_gst_state_code (
  gst_state_code VARCHAR(255),
  state_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.ekyc_log (
  a_value VARCHAR(255),
  barcert_filename VARCHAR(255),
  ekyc_status VARCHAR(255),
  entity_code VARCHAR(255),
  kyc_end_time DATETIME,
  kyc_form_code VARCHAR(255),
  kyc_start_time DATETIME,
  portfolio_no VARCHAR(255),
  stamp_response VARCHAR(255),
  user_name VARCHAR(255),
  xsrequestid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.ekyccheck (
  authfundsec VARCHAR(255),
  authinterexc VARCHAR(255),
  birthplace VARCHAR(255),
  consentline VARCHAR(255),
  datebirth DATETIME,
  emaillinked VARCHAR(255),
  emailpername VARCHAR(255),
  esignapproval VARCHAR(255),
  formnumber VARCHAR(255),
  kraresponse VARCHAR(255),
  kraverified VARCHAR(255),
  mobilelinked VARCHAR(255),
  mobilepername VARCHAR(255),
  nomineeauthmode VARCHAR(255),
  ocramended VARCHAR(255),
  pan VARCHAR(255),
  updateemail VARCHAR(255),
  uscitizen VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.ekycdetails_response (
  caadharid VARCHAR(255),
  cdocumentid VARCHAR(255),
  cekycstatus VARCHAR(255),
  cemailid VARCHAR(255),
  cfirmno VARCHAR(255),
  cmobileno VARCHAR(255),
  cpersoncode VARCHAR(255),
  ddresponsedate DATETIME,
  nekycdocumentno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.ekycdocuments_request (
  ccontype VARCHAR(255),
  cdocimagepath VARCHAR(255),
  cfirmno VARCHAR(255),
  clocktag VARCHAR(255),
  cmodiprog VARCHAR(255),
  cmodiuser VARCHAR(255),
  cpersoncode VARCHAR(255),
  dmodified VARCHAR(255),
  ifile VARCHAR(255),
  nekycdocumentno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.employeeincome (
  apm VARCHAR(255),
  formcode VARCHAR(255),
  ipvcheck VARCHAR(255),
  lockflag VARCHAR(255),
  pepcheck VARCHAR(255),
  sourceoffunds VARCHAR(255),
  species VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.employeeinformation (
  empfkey VARCHAR(255),
  finalformstate VARCHAR(255),
  formcode VARCHAR(255),
  lockflag VARCHAR(255),
  -- set by NewEkyc UpdateBankIncomeDetails
  gstnumber VARCHAR(255),
  authorizationtype VARCHAR(255),
  authorizationdate DATETIME,
  pepstatus VARCHAR(255),
  education VARCHAR(255),
  annualincome VARCHAR(255),
  networth BIGINT,
  networthdate DATETIME,
  permaddresstypeflag VARCHAR(255),
  todcaddresstypeflag VARCHAR(255),
  declarationdate DATETIME,
  declarationplace VARCHAR(255),
  docipv VARCHAR(255),
  ipvdate DATETIME,
  ipvname VARCHAR(255),
  ipvdesignation VARCHAR(255),
  ipvby VARCHAR(255),
  priorexperience VARCHAR(255),
  yearsinmf BIGINT,
  yearsinotherinvestment BIGINT,
  docsubmission VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.exchange_dltm (
  cen_descparam1 VARCHAR(255),
  cen_exchangecd VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.fin_invalid_state (
  autrefield1 VARCHAR(255),
  cdslstate VARCHAR(255),
  cnoiff_cli VARCHAR(255),
  cnoiffrando VARCHAR(255),
  cnonewcli VARCHAR(255),
  cnowaveend VARCHAR(255),
  cnowavest VARCHAR(255),
  ep_output VARCHAR(255),
  invalidstate VARCHAR(255),
  stcodeu VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.fir_oic_master_new (
  agent_id VARCHAR(255),
  agent_name VARCHAR(255),
  branch VARCHAR(255),
  district VARCHAR(255),
  existinginstitutionid VARCHAR(255),
  locality VARCHAR(255),
  pincode VARCHAR(255),
  region VARCHAR(255),
  state VARCHAR(255),
  state_code VARCHAR(255),
  taluka VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.genmst (
  category VARCHAR(255),
  description VARCHAR(255),
  empfkey VARCHAR(255),
  lockflag VARCHAR(255),
  shortval VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.h_data_hdr01 (
  digitalv3timestamp TIMESTAMP NULL,
  formcode VARCHAR(255),
  identifier VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.kyc_proofnaturemaster (
  active_flag VARCHAR(255),
  proofnatureid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.member_type_dltm (
  ctm_description VARCHAR(255),
  ctm_exchangecode VARCHAR(255),
  ctm_membertypecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.microbankdetails (
  bank VARCHAR(255),
  bankcode VARCHAR(255),
  bi VARCHAR(255),
  firmno VARCHAR(255),
  sactive VARCHAR(255),
  uniqueno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.newekyc (
  formcode VARCHAR(255),
  formstatus VARCHAR(255),
  submiton DATETIME
);
CREATE TABLE IF NOT EXISTS ldccm.nominee_gurdian_details (
  cnmgvid VARCHAR(255),
  dnmgdob DATE,
  formcode VARCHAR(255),
  iguarad1 VARCHAR(255),
  iguarad2 VARCHAR(255),
  iguarad3 VARCHAR(255),
  iguarcity VARCHAR(255),
  iguarcountry VARCHAR(255),
  iguaremail VARCHAR(255),
  iguarfirstn VARCHAR(255),
  iguarinsec VARCHAR(255),
  iguarlastn VARCHAR(255),
  iguarmiddlen VARCHAR(255),
  iguarpan VARCHAR(255),
  iguarphone VARCHAR(255),
  iguarpin VARCHAR(255),
  iguarrelcode VARCHAR(255),
  iguarresidualind VARCHAR(255),
  iguarstate VARCHAR(255),
  iguaruid VARCHAR(255),
  iguaruidverification VARCHAR(255),
  inomad1 VARCHAR(255),
  inomad2 VARCHAR(255),
  inomad3 VARCHAR(255),
  inomcity VARCHAR(255),
  inomcountry VARCHAR(255),
  inomfcc VARCHAR(255),
  inomfirstn VARCHAR(255),
  inomineedob DATE,
  inomineeemail VARCHAR(255),
  inomineeminor VARCHAR(255),
  inomineephone VARCHAR(255),
  inomineeresidualind VARCHAR(255),
  inomineeuid VARCHAR(255),
  inomineeuidverification VARCHAR(255),
  inomlastn VARCHAR(255),
  inommiddlen VARCHAR(255),
  inompan VARCHAR(255),
  inompin VARCHAR(255),
  inomprfix VARCHAR(255),
  inomproofid VARCHAR(255),
  inomshare VARCHAR(255),
  inomstate VARCHAR(255),
  inomvidno VARCHAR(255),
  irelation VARCHAR(255),
  irelcode VARCHAR(255),
  nmgprfix VARCHAR(255),
  nomineeno VARCHAR(255),
  nomobtain VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.nvinfo (
  keyfields VARCHAR(255),
  nvcdattime DATETIME,
  nvcfield VARCHAR(255),
  nvcfile VARCHAR(255),
  nvckey VARCHAR(255),
  nvcmaxuidno VARCHAR(255),
  nvcme_lcby VARCHAR(255),
  nvcstate VARCHAR(255),
  nvdhdate DATETIME,
  nvhmaxcode VARCHAR(255),
  nvino VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.occupationmaster (
  active_flag VARCHAR(255),
  occupmastercode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.options (
  canifscmasterallowall VARCHAR(255),
  canmaster VARCHAR(255),
  firmno VARCHAR(255),
  valdate DATETIME
);
CREATE TABLE IF NOT EXISTS ldccm.pincitymaster (
  active_flag VARCHAR(255),
  citymastercode VARCHAR(255),
  pincode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.quavevik_commsch_mst (
  actype VARCHAR(255),
  bsefobrkac VARCHAR(255),
  cdgrpid VARCHAR(255),
  curbrkac VARCHAR(255),
  effdt VARCHAR(255),
  eqbrkac VARCHAR(255),
  icexbrkac VARCHAR(255),
  mcxbrkac VARCHAR(255),
  ncdexbrkac VARCHAR(255),
  nmcebrkac VARCHAR(255),
  nsefobrkac VARCHAR(255),
  schcd VARCHAR(255),
  schstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.quavevik_exchmst (
  cmbpseg VARCHAR(255),
  exch VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.raise_backofficetsk (
  bostatus VARCHAR(255),
  formcode VARCHAR(255),
  formdetailcnt VARCHAR(255),
  tskfrmappprocessflag VARCHAR(255),
  ugmmoutstatus VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.rbcategory (
  code VARCHAR(255),
  description VARCHAR(255),
  dseqno VARCHAR(255),
  rcatclass VARCHAR(255),
  rcategdesc VARCHAR(255),
  rcategory VARCHAR(255),
  tailoredreq VARCHAR(255),
  typekey VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.rpa_sdtl (
  rel_docstatus VARCHAR(255),
  rpa_refcode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.settingslist (
  active_flag VARCHAR(255),
  code VARCHAR(255),
  name VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.settlement_cdsl_instr_dtls (
  sci_status VARCHAR(255),
  sci_trxnno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.settlement_cdsl_trns_dtl (
  scd_cltdpid VARCHAR(255),
  scd_dpid VARCHAR(255),
  scd_status VARCHAR(255),
  scd_trxnno VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.setup (
  category VARCHAR(255),
  code VARCHAR(255),
  description VARCHAR(255),
  tailoredreq VARCHAR(255),
  typekey VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.sofmast (
  account_opening_date DATETIME,
  account_type VARCHAR(255),
  accounttype_opted_chqbook_facility VARCHAR(255),
  addressprooffromaadhaar VARCHAR(255),
  annual_taxflag VARCHAR(255),
  cheque_book_leaves_required VARCHAR(255),
  chequefacilityrequired VARCHAR(255),
  dp_opt VARCHAR(255),
  finalcustomername_blank VARCHAR(255),
  finaldateofbirth_blank VARCHAR(255),
  finalfathername_blank VARCHAR(255),
  focused_area_products VARCHAR(255),
  nomination_required VARCHAR(255),
  smsrequired VARCHAR(255),
  t_cform VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.state (
  active_flag VARCHAR(255),
  country VARCHAR(255),
  description VARCHAR(255),
  state VARCHAR(255),
  state_id VARCHAR(255),
  statecode VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.systemparameters (
  cfirmno VARCHAR(255),
  cparamname VARCHAR(255),
  cparamvalue VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.tb_cdsl_state (
  autvchfield1 VARCHAR(255),
  cdslstate VARCHAR(255),
  invalidstate VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.tb_city (
  citcodeu VARCHAR(255),
  stcodeu VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.tb_pre_common (
  activestatus VARCHAR(255),
  autrefield1 VARCHAR(255),
  autrefield7 VARCHAR(255),
  fullcode VARCHAR(255),
  guardiantype VARCHAR(255),
  locode VARCHAR(255),
  loname VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.tb_proof_document (
  activestatus VARCHAR(255),
  formcode VARCHAR(255),
  precode VARCHAR(255),
  prename VARCHAR(255),
  required VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.tb_state (
  autrefield24 VARCHAR(255),
  autvchfield24 VARCHAR(255),
  stcodeu VARCHAR(255)
);
-- CKYC reconciliation (CCMMobile.clskycdata: getcKycDetails / updatecKycDetails)
CREATE TABLE IF NOT EXISTS ldccm.tblckycreconcile (
  crecordid VARCHAR(30),
  cclientcode VARCHAR(30),
  ccdslboid VARCHAR(30),
  cnsdlboid VARCHAR(30),
  cfieldname VARCHAR(100),
  cldvalue VARCHAR(255),
  cckycvalue VARCHAR(255),
  cacceptedvalue VARCHAR(255),
  cstatus VARCHAR(1),
  dupdatedate DATETIME
);
CREATE TABLE IF NOT EXISTS ldccm.template (
  lccategory VARCHAR(255),
  lcdetail2 VARCHAR(255),
  lcdetail3 VARCHAR(255),
  lcdetail4 VARCHAR(255),
  lcdocument VARCHAR(255),
  lcfilename VARCHAR(255),
  lcformcode VARCHAR(255),
  lndetail1 VARCHAR(255),
  lnseq VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.trading_account (
  accoun_type VARCHAR(255),
  club_bank_branchcode VARCHAR(255),
  club_bank_compcode VARCHAR(255),
  club_bank_membertype VARCHAR(255),
  exchange_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.user_apu_legaldocvalidation (
  apuleg_loginid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.user_dtl (
  usd_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.user_mst (
  usr_code VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.userbankaccount (
  accountholdername VARCHAR(255),
  accountnumber VARCHAR(255),
  accounttype VARCHAR(255),
  bankname VARCHAR(255),
  branchaddress VARCHAR(255),
  branchname VARCHAR(255),
  bsebankcode VARCHAR(255),
  bsebankname VARCHAR(255),
  bsename VARCHAR(255),
  formcode VARCHAR(255),
  ifsc VARCHAR(255),
  isprimarybank VARCHAR(255),
  isverifiedthrough VARCHAR(255),
  lockflag VARCHAR(255),
  micr VARCHAR(255),
  ocrdone VARCHAR(255),
  shortval VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.vw_cntrynm (
  authority_code VARCHAR(255),
  isactive VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.vw_nom_registration (
  huf VARCHAR(255),
  isactive VARCHAR(255),
  modeofoper VARCHAR(255),
  registerno VARCHAR(255),
  relationship VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.vw_state (
  authority_code VARCHAR(255),
  isactive VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.wkekyc_m (
  and_status VARCHAR(255),
  email_mobile_code VARCHAR(255),
  email_mobile_flag VARCHAR(255),
  n_status VARCHAR(255),
  pan VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS ldccm.wkekyc_y (
  dscr_remarks VARCHAR(255),
  new_scrutiny_remarks VARCHAR(255),
  rejection_codes VARCHAR(255),
  reviewedby VARCHAR(255),
  scrutiny VARCHAR(255),
  scrutiny_date DATETIME,
  sl_number VARCHAR(255),
  slno VARCHAR(255),
  status VARCHAR(255),
  table_name VARCHAR(255),
  user_scrutiny_remarks VARCHAR(255)
);

-- ---------------------------------------------------------------- lddigital
-- digital contracts login: the contract archive that 002 reads.
CREATE TABLE IF NOT EXISTS lddigital.tblscannedimage (
  cclientcode VARCHAR(255),
  cfilename VARCHAR(255),
  cfirmnumber VARCHAR(255),
  pscannedimage LONGBLOB
);

-- ---------------------------------------------------------------- ldrakshak
-- Rakshak: the tables 002 hands to the Rakshak library (LDRakshakDll).
CREATE TABLE IF NOT EXISTS ldrakshak.tblrkbranch (
  cbranchcode VARCHAR(255),
  cbranchname VARCHAR(255),
  cctclbranchcode VARCHAR(255),
  cctclipaddress VARCHAR(255),
  nsegmenttype BIGINT
);
CREATE TABLE IF NOT EXISTS ldrakshak.tblrkclientcommon (
  cbranchcode VARCHAR(255),
  cclientcode VARCHAR(255),
  cclientname VARCHAR(255)
);
-- the same tables as the LDBO login on the Rakshak data source sees them (TelteZaClass.setDirectLimit)
CREATE OR REPLACE VIEW ldbo.tblrkbranch AS SELECT * FROM ldrakshak.tblrkbranch;
CREATE OR REPLACE VIEW ldbo.tblrkclientcommon AS SELECT * FROM ldrakshak.tblrkclientcommon;
-- the client snapshot rows per client and transaction date (stubs/LDRakshakDll ClsClientSnapShot, for
-- TelteZaClass.MoClientSnapShot): margins, holdings, balances, stock totals and flags
CREATE TABLE IF NOT EXISTS ldrakshak.tblrksnapmargin (
  cclientcode VARCHAR(255),
  dtransactiondate DATETIME,
  mtmmargin DECIMAL(20,4),
  spanmargin DECIMAL(20,4),
  mvmmargin DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldrakshak.tblrksnapholding (
  cclientcode VARCHAR(255),
  dtransactiondate DATETIME,
  cisincode VARCHAR(255),
  nhaircut DECIMAL(20,4),
  nlogicalstock DECIMAL(20,4),
  nlogicalvaluation DECIMAL(20,4),
  npoastock DECIMAL(20,4),
  ncollateralvaluation DECIMAL(20,4),
  ntotalstock DECIMAL(20,4),
  nopeningvalue DECIMAL(20,4),
  nbserate DECIMAL(20,4),
  nnserate DECIMAL(20,4),
  dbsemoddate DATETIME,
  dnsemoddate DATETIME,
  npoavaluation DECIMAL(20,4),
  nmarketvalue DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldrakshak.tblrksnapbalance (
  cclientcode VARCHAR(255),
  dtransactiondate DATETIME,
  nclearbalance DECIMAL(20,4),
  nfinancialbalance DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS ldrakshak.tblrksnapstock (
  cclientcode VARCHAR(255),
  dtransactiondate DATETIME,
  nuseclearbalance BIGINT,
  nignorehaircut BIGINT,
  ncollateral DECIMAL(20,4),
  ncolbstocks DECIMAL(20,4),
  npoastocks DECIMAL(20,4),
  npoabstocks DECIMAL(20,4),
  nbenstocks DECIMAL(20,4),
  nbenbstocks DECIMAL(20,4),
  ntodaystocks DECIMAL(20,4),
  nadhocdrcr DECIMAL(20,4),
  nlogicalmtm DECIMAL(20,4)
);

-- ---------------------------------------------------------------- advisor_open_demat
CREATE TABLE IF NOT EXISTS advisor_open_demat.ek_sent_details (
  esd_bosrno VARCHAR(255),
  esd_bosrno2 VARCHAR(255),
  esd_browser_accept_header VARCHAR(255),
  esd_date DATETIME,
  esd_device_ip_address VARCHAR(255),
  esd_document_id VARCHAR(255),
  esd_firm_no VARCHAR(255),
  esd_geo_location VARCHAR(255),
  esd_ip VARCHAR(255),
  esd_old_status VARCHAR(255),
  esd_open_stat VARCHAR(255),
  esd_open_stat2 VARCHAR(255),
  esd_platform VARCHAR(255),
  esd_sentby VARCHAR(255),
  esd_srno_ref VARCHAR(255),
  esd_ucc_code VARCHAR(255),
  esd_updated_by VARCHAR(255),
  esd_updated_on DATETIME
);
CREATE TABLE IF NOT EXISTS advisor_open_demat.ek_sent_documents (
  esdo_document_file LONGBLOB,
  esdo_document_name VARCHAR(255),
  esdo_esd_srno VARCHAR(255),
  esdo_firm_no VARCHAR(255),
  esdo_form_type VARCHAR(255),
  esdo_serial_no VARCHAR(255),
  esdo_ucc_code VARCHAR(255),
  esdo_updated_by VARCHAR(255),
  esdo_updated_on DATETIME
);

-- ---------------------------------------------------------------- bse
CREATE TABLE IF NOT EXISTS bse.dpclimodhold (
  aadharlastdigits TEXT,
  accno TEXT,
  accnotype TEXT,
  activated TEXT,
  annualincome TEXT,
  applicantmaidenname TEXT,
  bankaddr1 TEXT,
  bankbranchname TEXT,
  bankcity TEXT,
  bankdefault TEXT,
  bankmicr TEXT,
  bankname TEXT,
  bankorder TEXT,
  bankproof TEXT,
  bankstate TEXT,
  benholding TEXT,
  cityofbirth TEXT,
  clientcode TEXT,
  clientname TEXT,
  corraddresscity TEXT,
  corraddressline1 TEXT,
  corraddressline2 TEXT,
  corraddressline3 TEXT,
  corraddressproof TEXT,
  corraddressproofexpirydt TEXT,
  corraddressproofissuedt TEXT,
  corraddressrefid TEXT,
  corrcountry TEXT,
  corrpin TEXT,
  corrstate TEXT,
  corrstateother TEXT,
  countryofbirth TEXT,
  createdby TEXT,
  createdon DATETIME,
  demataccountno TEXT,
  depositorybo TEXT,
  derconsent TEXT,
  deviceip TEXT,
  dob DATE,
  documentno TEXT,
  dpholding TEXT,
  dpid TEXT,
  dpname TEXT,
  dpprimary TEXT,
  education TEXT,
  emailaddress TEXT,
  emailfamily TEXT,
  emailverificationindicator TEXT,
  fatcaidnumber TEXT,
  fatcaproofofaddress TEXT,
  fatcataxresidence TEXT,
  fatherhusbandflag TEXT,
  fatherhusbandname TEXT,
  firmnumber TEXT,
  firstname TEXT,
  gender TEXT,
  holdingnature TEXT,
  ibt TEXT,
  ifsccode TEXT,
  internetsoftware TEXT,
  internettradingflag TEXT,
  isdefault TEXT,
  item TEXT,
  kraaddressipv TEXT,
  lastname TEXT,
  maritalstatus TEXT,
  mobilefamily TEXT,
  mobileno TEXT,
  mothermaidenname TEXT,
  mothername TEXT,
  nationality TEXT,
  networth TEXT,
  networthdate DATETIME,
  occupation TEXT,
  pfraddresscity TEXT,
  pfraddressline1 TEXT,
  pfraddressline2 TEXT,
  pfraddressline3 TEXT,
  pfraddressproof TEXT,
  pfraddressproofexpirydt TEXT,
  pfraddressproofissuedt TEXT,
  pfraddressproofrefid TEXT,
  pfrcountry TEXT,
  pfrpin TEXT,
  pfrstate TEXT,
  pfrstateother TEXT,
  phyadjudicateby TEXT,
  phyadjudicateon TEXT,
  phyadjudicatereason TEXT,
  phyadjudicatestatus TEXT,
  prefinal TEXT,
  prefixfatherspouse TEXT,
  prefixmaidenname TEXT,
  prefixmothername TEXT,
  requesttype TEXT,
  residentstatuscode TEXT,
  scheme TEXT,
  schemecode TEXT,
  secondname TEXT,
  segment TEXT,
  settcount TEXT,
  subcategory TEXT,
  systemloggedon DATETIME
);
CREATE TABLE IF NOT EXISTS bse.dpinstruction (
  clientcode VARCHAR(255),
  createdby VARCHAR(255),
  createdon DATETIME,
  docstatus VARCHAR(255),
  documentid VARCHAR(255),
  documentno VARCHAR(255),
  documenttype VARCHAR(255),
  enrollmentid VARCHAR(255),
  esigndoneby VARCHAR(255),
  esigndoneon VARCHAR(255),
  firmnumber VARCHAR(255),
  ipaddress VARCHAR(255),
  ipvflag VARCHAR(255),
  ipvproceed VARCHAR(255),
  modifiedby VARCHAR(255),
  modifiedon DATETIME,
  requesttype VARCHAR(255),
  useragent VARCHAR(255),
  walletbalance DECIMAL(20,4)
);
CREATE TABLE IF NOT EXISTS bse.dpnominee (
  clientcode TEXT,
  createdby TEXT,
  createdon DATETIME,
  documentno TEXT,
  firmnumber TEXT,
  nomineefield0 TEXT,
  nomineefield1 TEXT,
  nomineefield10 TEXT,
  nomineefield11 TEXT,
  nomineefield12 TEXT,
  nomineefield13 TEXT,
  nomineefield14 TEXT,
  nomineefield15 TEXT,
  nomineefield16 TEXT,
  nomineefield17 TEXT,
  nomineefield18 TEXT,
  nomineefield19 TEXT,
  nomineefield2 TEXT,
  nomineefield20 TEXT,
  nomineefield21 TEXT,
  nomineefield22 TEXT,
  nomineefield23 TEXT,
  nomineefield24 TEXT,
  nomineefield25 TEXT,
  nomineefield26 TEXT,
  nomineefield27 TEXT,
  nomineefield28 TEXT,
  nomineefield29 TEXT,
  nomineefield3 TEXT,
  nomineefield30 TEXT,
  nomineefield31 TEXT,
  nomineefield32 TEXT,
  nomineefield33 TEXT,
  nomineefield34 TEXT,
  nomineefield35 TEXT,
  nomineefield36 TEXT,
  nomineefield37 TEXT,
  nomineefield38 TEXT,
  nomineefield39 TEXT,
  nomineefield4 TEXT,
  nomineefield40 TEXT,
  nomineefield41 TEXT,
  nomineefield42 TEXT,
  nomineefield43 TEXT,
  nomineefield44 TEXT,
  nomineefield45 TEXT,
  nomineefield46 TEXT,
  nomineefield47 TEXT,
  nomineefield48 TEXT,
  nomineefield49 TEXT,
  nomineefield5 TEXT,
  nomineefield50 TEXT,
  nomineefield51 TEXT,
  nomineefield52 TEXT,
  nomineefield53 TEXT,
  nomineefield54 TEXT,
  nomineefield55 TEXT,
  nomineefield56 TEXT,
  nomineefield57 TEXT,
  nomineefield58 TEXT,
  nomineefield6 TEXT,
  nomineefield7 TEXT,
  nomineefield8 TEXT,
  nomineefield9 TEXT,
  prefinal TEXT
);
CREATE TABLE IF NOT EXISTS bse.ekycrefimages (
  attachment VARCHAR(255),
  clientcode VARCHAR(255),
  documentno VARCHAR(255),
  firmnumber VARCHAR(255),
  original VARCHAR(255),
  refimage LONGBLOB,
  scheme VARCHAR(255),
  segmentno VARCHAR(255),
  sequenceno VARCHAR(255)
);

-- ---------------------------------------------------------------- ccm
CREATE TABLE IF NOT EXISTS ccm.client_edocuments (
  addtime DATETIME,
  client_code VARCHAR(255),
  docfilename VARCHAR(255),
  document_content VARCHAR(255),
  document_format VARCHAR(255),
  edittime DATETIME,
  esign_authkey VARCHAR(255),
  esign_documentno VARCHAR(255),
  firm_number VARCHAR(255),
  form_code VARCHAR(255),
  login_name VARCHAR(255),
  payment_type VARCHAR(255),
  remarkstype VARCHAR(255),
  scheme_code VARCHAR(255),
  user_code VARCHAR(255)
);

-- ---------------------------------------------------------------- clientlevel
CREATE TABLE IF NOT EXISTS clientlevel.cl_control_ekyc (
  app_source_code VARCHAR(255),
  control_group VARCHAR(255),
  firmno VARCHAR(255),
  formcode VARCHAR(255),
  oauthtoken VARCHAR(255),
  serviceauthkey VARCHAR(255),
  servicephrase VARCHAR(255),
  serviceurl VARCHAR(255),
  stamptype VARCHAR(255),
  status VARCHAR(255),
  tableid VARCHAR(255)
);

-- ---------------------------------------------------------------- clientmasters
CREATE TABLE IF NOT EXISTS clientmasters.ekyc_default_values (
  config_group VARCHAR(255),
  config_key VARCHAR(255),
  config_value VARCHAR(255),
  is_editable VARCHAR(255),
  order_seq VARCHAR(255),
  status VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.kracountries (
  ddupdate DATETIME,
  tduid VARCHAR(255),
  tkdesc VARCHAR(255),
  tkrscode VARCHAR(255),
  tkrscountryid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.krastates (
  ddupdate DATETIME,
  tduid VARCHAR(255),
  tkdesc VARCHAR(255),
  tkrsstatecode VARCHAR(255),
  tkrsstateid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.nfakranomineerelation (
  tclvers VARCHAR(255),
  tnomrelationcode VARCHAR(255),
  tnomrelationcodedesc VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.nfakranomineeresidualcode (
  tclvers VARCHAR(255),
  tnomresidualcode VARCHAR(255),
  tnomresidualcodedesc VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.nfaparameters (
  adhapplicable VARCHAR(255),
  adhekycmode VARCHAR(255),
  allowedchars VARCHAR(255),
  crmoutputfolder VARCHAR(255),
  dematapplicable VARCHAR(255),
  esignapplicable VARCHAR(255),
  fatcacountry VARCHAR(255),
  fplfilename VARCHAR(255),
  idcrmdeilvery VARCHAR(255),
  ikycno VARCHAR(255),
  inputfolder VARCHAR(255),
  ispassword VARCHAR(255),
  mailpassword VARCHAR(255),
  outputfolder VARCHAR(255),
  pdfpassword VARCHAR(255),
  tdupdate DATETIME,
  userid VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS clientmasters.nfaparameters1 (
  tparacode VARCHAR(255),
  tparavalue2 VARCHAR(255)
);

-- ---------------------------------------------------------------- dpios
CREATE TABLE IF NOT EXISTS dpios.quavevik_newekyc_detailsform (
  clientid VARCHAR(255),
  dpseq VARCHAR(255),
  file_name VARCHAR(255),
  new_dpid VARCHAR(255),
  relcode VARCHAR(255),
  same_clientname VARCHAR(255),
  uptime DATETIME
);
CREATE TABLE IF NOT EXISTS dpios.quavevik_newekyc_rel (
  acpt_pledge_instruct VARCHAR(255),
  address VARCHAR(255),
  address1 VARCHAR(255),
  address2 VARCHAR(255),
  address3 VARCHAR(255),
  annualreport_dp VARCHAR(255),
  appl_status VARCHAR(255),
  auto_credit_confirm VARCHAR(255),
  block_flag_comm VARCHAR(255),
  block_flag_curr VARCHAR(255),
  block_flag_equity VARCHAR(255),
  block_flag_fo VARCHAR(255),
  block_flag_mfsatta VARCHAR(255),
  ddpi VARCHAR(255),
  dis_booklet VARCHAR(255),
  disbooklet_frm VARCHAR(255),
  ecs_facility VARCHAR(255),
  exist_dpid_flag VARCHAR(255),
  file_name VARCHAR(255),
  filler9 VARCHAR(255),
  iccl_flag VARCHAR(255),
  introducer VARCHAR(255),
  mod_err VARCHAR(255),
  module_code VARCHAR(255),
  new_brkschemecd VARCHAR(255),
  new_dpname VARCHAR(255),
  new_dpopen_check VARCHAR(255),
  new_poa_check VARCHAR(255),
  new_trdtype VARCHAR(255),
  nsccl_flag VARCHAR(255),
  pincd VARCHAR(255),
  recvcredit_secu VARCHAR(255),
  relcode VARCHAR(255),
  share_email_rta VARCHAR(255),
  st_frequency VARCHAR(255),
  stmt_email_notprint VARCHAR(255),
  uptime DATETIME
);
-- the CCM login's QUAVEVIK_NEWEKYC_REL is this table: UpdateSegmentDPDetails merges into DPIOS.'s and
-- checks and updates the form through the unqualified name (a table there in older data folders is dropped)
DROP TABLE IF EXISTS ldccm.quavevik_newekyc_rel;
CREATE OR REPLACE VIEW ldccm.quavevik_newekyc_rel AS SELECT * FROM dpios.quavevik_newekyc_rel;

-- ---------------------------------------------------------------- ekyc
CREATE TABLE IF NOT EXISTS ekyc.ewftstldcdetails (
  ldc_accno VARCHAR(255),
  ldc_emacid VARCHAR(255),
  ldc_exthldemail VARCHAR(255),
  ldc_exthldmobileupddt DATETIME,
  ldc_firm_no VARCHAR(255),
  ldc_mobile VARCHAR(255),
  ldc_status VARCHAR(255)
);

-- ---------------------------------------------------------------- esda
CREATE TABLE IF NOT EXISTS esda.newekycdpmaster (
  clientcategory VARCHAR(255),
  depositoryname VARCHAR(255),
  dpid VARCHAR(255),
  nsdlcdsl VARCHAR(255),
  sactive VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS esda.newekycifscmaster (
  addres VARCHAR(255),
  address VARCHAR(255),
  bankcode VARCHAR(255),
  ifsccode VARCHAR(255),
  mbranch VARCHAR(255),
  mdistrict VARCHAR(255),
  micrcode VARCHAR(255),
  mstate VARCHAR(255),
  slocked VARCHAR(255),
  uniqueno VARCHAR(255),
  validtill VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS esda.newekycvaluedetails (
  code VARCHAR(255),
  edcode VARCHAR(255),
  sactive VARCHAR(255),
  type VARCHAR(255),
  uniqueno VARCHAR(255),
  value VARCHAR(255)
);

-- ---------------------------------------------------------------- fin
CREATE TABLE IF NOT EXISTS fin.swdepositoryfacctmast (
  branchcode VARCHAR(255),
  clicd VARCHAR(255),
  dfacctcode VARCHAR(255),
  firm_no VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS fin.swproductmaster (
  branchcode VARCHAR(255),
  cb_participantcode VARCHAR(255),
  cia_online VARCHAR(255),
  clicd VARCHAR(255),
  close_in VARCHAR(255),
  close_in_from VARCHAR(255),
  dfacctcode VARCHAR(255),
  efft_date DATETIME,
  firm_no VARCHAR(255),
  prod_code VARCHAR(255),
  prod_name VARCHAR(255),
  rowchangedate DATETIME,
  rowchangeflag VARCHAR(255),
  settm_days VARCHAR(255),
  start_time DATETIME,
  update_time DATETIME,
  user_id VARCHAR(255)
);

-- ---------------------------------------------------------------- ldccmlink
CREATE TABLE IF NOT EXISTS ldccmlink.any2addewftstlink (
  cp_code VARCHAR(255),
  firm_no VARCHAR(255),
  mob_no VARCHAR(255),
  mob_upd_dt DATETIME,
  mob_upd_ref VARCHAR(255),
  mob_upd_sts VARCHAR(255),
  tran_type VARCHAR(255),
  upd_dt DATETIME
);
CREATE TABLE IF NOT EXISTS ldccmlink.ewftstmobdtl (
  cp_code VARCHAR(255),
  firm_no VARCHAR(255),
  mob_del_flg VARCHAR(255),
  mob_no VARCHAR(255),
  mob_updt_sts VARCHAR(255),
  tran_type VARCHAR(255),
  upd_dt DATETIME
);

-- ---------------------------------------------------------------- newekyc
CREATE TABLE IF NOT EXISTS newekyc.application (
  addressasperkra VARCHAR(255),
  corraddressproof VARCHAR(255),
  corraddressproofexpirydt VARCHAR(255),
  corraddressproofissuedt VARCHAR(255),
  corraddressrefid VARCHAR(255),
  corrsaddcitycode VARCHAR(255),
  corrsaddline1 VARCHAR(255),
  corrsaddline2 VARCHAR(255),
  corrsaddline3 VARCHAR(255),
  corrsaddvalcountrycode VARCHAR(255),
  corrsaddvalpincodeid VARCHAR(255),
  corrsaddvalstatecode VARCHAR(255),
  digilkstatus VARCHAR(255),
  fatherspouseflag VARCHAR(255),
  fatherspousename VARCHAR(255),
  fatherspouseprefix VARCHAR(255),
  ffirstname VARCHAR(255),
  flastname VARCHAR(255),
  formid VARCHAR(255),
  fresdstatuscode VARCHAR(255),
  fresphoneno VARCHAR(255),
  fsecondname VARCHAR(255),
  gender VARCHAR(255),
  kycupdatedflag VARCHAR(255),
  maritalstatus VARCHAR(255),
  mothersname VARCHAR(255),
  nameasperpan VARCHAR(255),
  nationality VARCHAR(255),
  occupation VARCHAR(255),
  ocrdone VARCHAR(255),
  othernationality VARCHAR(255),
  otheroccupation VARCHAR(255),
  pandobmatch VARCHAR(255),
  pannamematch VARCHAR(255),
  permaddcitycode VARCHAR(255),
  permaddline1 VARCHAR(255),
  permaddline2 VARCHAR(255),
  permaddline3 VARCHAR(255),
  permaddvalcountrycode VARCHAR(255),
  permaddvalpincodeid VARCHAR(255),
  permaddvalstatecode VARCHAR(255),
  pfraddressproof VARCHAR(255),
  pfraddressproofexpirydt VARCHAR(255),
  pfraddressproofissuedt VARCHAR(255),
  pfraddressrefid VARCHAR(255),
  prefix VARCHAR(255),
  sameascorrespondence VARCHAR(255)
);

-- ---------------------------------------------------------------- norrino
CREATE TABLE IF NOT EXISTS norrino.ekyc_client (
  approved VARCHAR(255),
  clientcode VARCHAR(255),
  companyid VARCHAR(255),
  count1 VARCHAR(255),
  ekycdocumentrefno VARCHAR(255),
  errcode VARCHAR(255),
  errmsg VARCHAR(255),
  iino VARCHAR(255),
  machineid VARCHAR(255),
  raf VARCHAR(255),
  reject_reason VARCHAR(255),
  reqdate DATETIME,
  rod10 VARCHAR(255),
  sign_req_dt DATETIME,
  transactionid VARCHAR(255)
);

-- ---------------------------------------------------------------- nseweb
CREATE TABLE IF NOT EXISTS nseweb.tbl_enmscirculardetails (
  circular_issue_date DATETIME,
  circular_no VARCHAR(255),
  circularcontent VARCHAR(255),
  circulatedate DATETIME,
  clientcode VARCHAR(255),
  exch VARCHAR(255),
  filename VARCHAR(255),
  id VARCHAR(255),
  reg VARCHAR(255),
  source VARCHAR(255),
  transdate DATETIME,
  type VARCHAR(255)
);

-- ---------------------------------------------------------------- syvirio
CREATE TABLE IF NOT EXISTS syvirio.mipldpledge (
  acctno VARCHAR(255),
  batchno VARCHAR(255),
  channel VARCHAR(255),
  firmnumber VARCHAR(255),
  isin VARCHAR(255),
  pledgedate DATETIME,
  pledgeedpid VARCHAR(255),
  recstatus VARCHAR(255),
  rowid1 VARCHAR(255)
);
CREATE TABLE IF NOT EXISTS syvirio.mipldpledgeproxy (
  acctno VARCHAR(255),
  approveby VARCHAR(255),
  aprefno VARCHAR(255),
  batchno VARCHAR(255),
  bpid VARCHAR(255),
  confirmed VARCHAR(255),
  count1 VARCHAR(255),
  demtclientid VARCHAR(255),
  files_mtransfer VARCHAR(255),
  firmnumber VARCHAR(255),
  isin VARCHAR(255),
  machineip VARCHAR(255),
  masterap VARCHAR(255),
  mrgnamt DECIMAL(20,4),
  mrgnamtinddt DECIMAL(20,4),
  mstapdt VARCHAR(255),
  mstentrydt DATETIME,
  mtransfer_segment VARCHAR(255),
  mtransfer_type VARCHAR(255),
  mtype VARCHAR(255),
  nseclientid VARCHAR(255),
  pandikeys VARCHAR(255),
  pendingindustry VARCHAR(255),
  pledgeedpid VARCHAR(255),
  reqtype DECIMAL(20,4),
  rms_remarks VARCHAR(255),
  srno VARCHAR(255),
  toapdt VARCHAR(255),
  tolip_approvalstatus VARCHAR(255),
  tolip_mrgnorpledge VARCHAR(255),
  tolip_rqststatus VARCHAR(255),
  tolip_transtype VARCHAR(255),
  transactiondate DATETIME,
  transactionqty DECIMAL(20,4)
);

-- ---------------------------------------------------------------- verticals
CREATE TABLE IF NOT EXISTS verticals.settings (
  cmdesc VARCHAR(255),
  company_code VARCHAR(255),
  firm VARCHAR(255),
  strval VARCHAR(255)
);

-- ================================================================ Oracle dictionary and stand-in storage
-- v$session: Cliole.Initconnection reads the session row (SERIAL#, USERNAME, ...) by AUDSID.
-- A plain table: a test puts in the session row it wants Initconnection to find.
CREATE TABLE IF NOT EXISTS ldbo."v$session" (
  "SERIAL#" BIGINT,
  sql_hash_value BIGINT,
  sql_address VARCHAR(32),
  username VARCHAR(128),
  machine VARCHAR(255),
  program VARCHAR(255),
  terminal VARCHAR(255),
  logon_time DATETIME,
  audsid BIGINT
);

-- storage of the stand-in ldbo.pk_cashbank.sp_cashbank (read by ldbo.fn_getlastvouchernumber)
CREATE TABLE IF NOT EXISTS ldbo.tblcashbankvoucher (
  cfirmnumber VARCHAR(20),
  cfinancialyear VARCHAR(20),
  cvouchernumber VARCHAR(30),
  ccashbankmain TEXT,
  ccashbankdetail TEXT,
  cuseraction VARCHAR(5),
  ccheckermaker VARCHAR(5),
  pimage LONGBLOB,
  cfilename VARCHAR(255),
  dentrydate DATETIME
);

-- storage of the stand-in ldbo.sp_setdematdeliveryrequest
CREATE TABLE IF NOT EXISTS ldbo.tbldematdeliveryrequest (
  cfirmnumber VARCHAR(20),
  cfinancialyear VARCHAR(20),
  ntokennumber BIGINT,
  drequestdate DATETIME,
  cclientcode VARCHAR(30),
  cscripcode VARCHAR(30),
  nproductcode BIGINT,
  nbenqty DECIMAL(20,4),
  nrequestedqty DECIMAL(20,4),
  nmarketrate DECIMAL(20,4),
  cbendpcode VARCHAR(100),
  cbendpid VARCHAR(30),
  ccldpcode VARCHAR(100),
  ccldpid VARCHAR(30),
  cmakerchequer VARCHAR(5),
  centrydoneby VARCHAR(128),
  centrymachineip VARCHAR(64),
  cremark VARCHAR(255),
  cstatus VARCHAR(30),
  ninactive BIGINT,
  dentrydate DATETIME
);

-- ================================================================ sequences
CREATE SEQUENCE IF NOT EXISTS ldbo.sq_krarequestno;
CREATE SEQUENCE IF NOT EXISTS ldbo.sq_clientrequestdetails;
CREATE SEQUENCE IF NOT EXISTS ldbo.seq_dpinstructionid;      -- called unqualified (EkycData.UpdateEkycdata.cs)
CREATE SEQUENCE IF NOT EXISTS loadmin.seq_dpinstructionid;   -- the same, for the loadmin login
CREATE SEQUENCE IF NOT EXISTS mipogsyvirio.sequence_srno;
CREATE SEQUENCE IF NOT EXISTS dpios.seq_newekyc_detailsform;

-- ================================================================ routines
-- Stand-ins for what the code calls.  TO_DATE(str, fmt), TRUNC(date), TO_NUMBER(str), INITCAP,
-- REGEXP_LIKE and SYS_CONTEXT are Oracle built-ins that MariaDB 10.11's Oracle mode lacks (checked);
-- an unqualified stored function is looked up in the current database, so they are made in
-- every account database.
DELIMITER $$

-- Oracle built-ins in each account database ------------------------------------------
-- ldbo
CREATE OR REPLACE FUNCTION ldbo.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION ldbo.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION ldbo.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
CREATE OR REPLACE FUNCTION ldbo.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION ldbo.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION ldbo.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- loadmin
CREATE OR REPLACE FUNCTION loadmin.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION loadmin.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION loadmin.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
-- BTRIM(str), which NewEkyc UpdateKYCCheckDetails calls on the connection of either angle: the
-- string without leading and trailing spaces
CREATE OR REPLACE FUNCTION loadmin.btrim(p_str VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  RETURN TRIM(p_str);
END;
$$
CREATE OR REPLACE FUNCTION loadmin.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION loadmin.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
-- ROWIDTOCHAR(rowid): the rowid column stands in for Oracle's ROWID pseudo-column
CREATE OR REPLACE FUNCTION loadmin.rowidtochar(p_rowid VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  RETURN p_rowid;
END;
$$
CREATE OR REPLACE FUNCTION loadmin.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- belmera
CREATE OR REPLACE FUNCTION belmera.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION belmera.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION belmera.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
CREATE OR REPLACE FUNCTION belmera.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION belmera.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION belmera.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- dpnsdl
CREATE OR REPLACE FUNCTION dpnsdl.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION dpnsdl.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION dpnsdl.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
CREATE OR REPLACE FUNCTION dpnsdl.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION dpnsdl.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION dpnsdl.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- ldccm
CREATE OR REPLACE FUNCTION ldccm.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION ldccm.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION ldccm.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
-- BTRIM(str), as loadmin's
CREATE OR REPLACE FUNCTION ldccm.btrim(p_str VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  RETURN TRIM(p_str);
END;
$$
CREATE OR REPLACE FUNCTION ldccm.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION ldccm.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION ldccm.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- lddigital
CREATE OR REPLACE FUNCTION lddigital.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION lddigital.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION lddigital.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
CREATE OR REPLACE FUNCTION lddigital.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION lddigital.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION lddigital.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$
-- ldrakshak
CREATE OR REPLACE FUNCTION ldrakshak.to_date(p_str VARCHAR2, p_fmt VARCHAR2) RETURN DATETIME
AS
  v_fmt VARCHAR2(200);
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  v_fmt := UPPER(NVL(p_fmt, 'DD-MON-RR'));  -- without a format, Oracle's default one
  v_fmt := REPLACE(REPLACE(REPLACE(v_fmt, 'HH24', '%H'), 'HH12', '%h'), 'HH', '%h');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MI', '%i'), 'SS', '%s');
  v_fmt := REPLACE(REPLACE(REPLACE(REPLACE(v_fmt, 'YYYY', '%Y'), 'RRRR', '%Y'), 'YY', '%y'), 'RR', '%y');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MONTH', '%M'), 'MON', '%b');
  v_fmt := REPLACE(REPLACE(v_fmt, 'MM', '%m'), 'DD', '%d');
  v_fmt := REPLACE(REPLACE(v_fmt, 'AM', '%p'), 'PM', '%p');
  -- Oracle takes any separator where the format has one: both sides use "/" here;
  -- and its MM also takes a month name (01/Dec/2026 with dd/mm/yyyy)
  v_fmt := REGEXP_REPLACE(v_fmt, '[-/.,;: ]+', '/');
  -- and a DATE, which comes here as its text YYYY-MM-DD HH:MI:SS, it reads in its default format: its day
  RETURN COALESCE(STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), v_fmt),
                  STR_TO_DATE(REGEXP_REPLACE(TRIM(p_str), '[-/.,;: ]+', '/'), REPLACE(v_fmt, '%m', '%b')),
                  CASE WHEN p_str REGEXP '^[0-9]{4}-[0-9]{2}-[0-9]{2} [0-9]{2}:[0-9]{2}:[0-9]{2}' THEN CAST(CAST(p_str AS DATE) AS DATETIME) END);
END;
$$
CREATE OR REPLACE FUNCTION ldrakshak.trunc(p_date DATETIME) RETURN DATETIME
AS
BEGIN
  RETURN CAST(CAST(p_date AS DATE) AS DATETIME);
END;
$$
CREATE OR REPLACE FUNCTION ldrakshak.to_number(p_str VARCHAR2) RETURN DOUBLE
AS
BEGIN
  RETURN CAST(TRIM(p_str) AS DOUBLE);
END;
$$
CREATE OR REPLACE FUNCTION ldrakshak.initcap(p_str VARCHAR2) RETURN VARCHAR2
AS
  v_out VARCHAR2(4000) := '';
  v_prev VARCHAR2(1) := ' ';
  v_ch VARCHAR2(1);
  i INT := 1;
BEGIN
  IF p_str IS NULL THEN RETURN NULL; END IF;
  WHILE i <= CHAR_LENGTH(p_str) LOOP
    v_ch := SUBSTR(p_str, i, 1);
    IF v_prev REGEXP '[[:alnum:]]' THEN v_out := v_out || LOWER(v_ch); ELSE v_out := v_out || UPPER(v_ch); END IF;
    v_prev := v_ch;
    i := i + 1;
  END LOOP;
  RETURN v_out;
END;
$$
CREATE OR REPLACE FUNCTION ldrakshak.regexp_like(p_str VARCHAR2, p_pattern VARCHAR2) RETURN INT
AS
BEGIN
  RETURN CASE WHEN p_str REGEXP BINARY p_pattern THEN 1 ELSE 0 END;
END;
$$
CREATE OR REPLACE FUNCTION ldrakshak.sys_context(p_namespace VARCHAR2, p_parameter VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  -- the USERENV values the code asks for, from this session
  RETURN CASE UPPER(p_parameter)
           WHEN 'IP_ADDRESS' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'HOST' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'TERMINAL' THEN SUBSTRING_INDEX(USER(), '@', -1)
           WHEN 'SESSION_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_USER' THEN UPPER(SUBSTRING_INDEX(USER(), '@', 1))
           WHEN 'CURRENT_SCHEMA' THEN UPPER(DATABASE())
           WHEN 'SESSIONID' THEN CONNECTION_ID()
         END;
END;
$$

-- LD back office ------------------------------------------------------------------
-- Next trade date: p_days trading days after p_date (a text date such as 15-Dec-2026 or
-- 15Dec2026, as the callers pass it), skipping Saturdays, Sundays and ldbo.tblholidaymaster.
-- With p_days <= 0 it gives p_date itself when that is a trading day, else the next one.
CREATE OR REPLACE FUNCTION ldbo.fn_nexttradedate(p_date VARCHAR2, p_days NUMBER, p_exchange VARCHAR2) RETURN DATETIME
AS
  v_date DATETIME;
  v_left NUMBER;
  v_hol  NUMBER;
BEGIN
  v_date := COALESCE(STR_TO_DATE(p_date, '%d-%b-%Y'), STR_TO_DATE(p_date, '%d%b%Y'),
                     STR_TO_DATE(p_date, '%d/%m/%Y'), STR_TO_DATE(p_date, '%Y-%m-%d'));
  IF v_date IS NULL THEN RETURN NULL; END IF;
  v_left := NVL(p_days, 0);
  IF v_left <= 0 THEN
    LOOP
      SELECT COUNT(*) INTO v_hol FROM ldbo.tblholidaymaster WHERE dholiday = v_date;
      EXIT WHEN DAYOFWEEK(v_date) NOT IN (1, 7) AND v_hol = 0;
      v_date := v_date + INTERVAL 1 DAY;
    END LOOP;
    RETURN v_date;
  END IF;
  WHILE v_left > 0 LOOP
    v_date := v_date + INTERVAL 1 DAY;
    SELECT COUNT(*) INTO v_hol FROM ldbo.tblholidaymaster WHERE dholiday = v_date;
    IF DAYOFWEEK(v_date) NOT IN (1, 7) AND v_hol = 0 THEN
      v_left := v_left - 1;
    END IF;
  END LOOP;
  RETURN v_date;
END;
$$

-- Last trade date: p_days trading days before p_date for firm p_firm (its holidays in
-- ldbo.tblholidaymaster); with p_days <= 0, p_date itself or the trading day before it.
CREATE OR REPLACE FUNCTION ldbo.fn_lasttradedate(p_firm VARCHAR2, p_date VARCHAR2, p_days NUMBER, p_exchange VARCHAR2) RETURN DATETIME
AS
  v_date DATETIME;
  v_left NUMBER;
  v_hol  NUMBER;
BEGIN
  v_date := COALESCE(STR_TO_DATE(p_date, '%d-%b-%Y'), STR_TO_DATE(p_date, '%d%b%Y'),
                     STR_TO_DATE(p_date, '%d/%m/%Y'), STR_TO_DATE(p_date, '%Y-%m-%d'));
  IF v_date IS NULL THEN RETURN NULL; END IF;
  v_left := NVL(p_days, 0);
  IF v_left <= 0 THEN
    LOOP
      SELECT COUNT(*) INTO v_hol FROM ldbo.tblholidaymaster WHERE dholiday = v_date AND NVL(cfirmnumber, p_firm) = p_firm;
      EXIT WHEN DAYOFWEEK(v_date) NOT IN (1, 7) AND v_hol = 0;
      v_date := v_date - INTERVAL 1 DAY;
    END LOOP;
    RETURN v_date;
  END IF;
  WHILE v_left > 0 LOOP
    v_date := v_date - INTERVAL 1 DAY;
    SELECT COUNT(*) INTO v_hol FROM ldbo.tblholidaymaster WHERE dholiday = v_date AND NVL(cfirmnumber, p_firm) = p_firm;
    IF DAYOFWEEK(v_date) NOT IN (1, 7) AND v_hol = 0 THEN
      v_left := v_left - 1;
    END IF;
  END LOOP;
  RETURN v_date;
END;
$$

-- The code keeps these columns enciphered under a key; the stand-in deciphers nothing and
-- hands the stored value back.
CREATE OR REPLACE FUNCTION ldbo.fn_getuniqueno(p_key VARCHAR2, p_value VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  RETURN p_value;
END;
$$

-- Number for the next cash/bank voucher of a firm and year (the caller, TelteZaClass.SetReceiptEntry,
-- puts it after the voucher type and hands it to pk_cashbank.sp_cashbank): one more than the
-- highest number that sp_cashbank has stored in ldbo.tblcashbankvoucher.
CREATE OR REPLACE FUNCTION ldbo.fn_getlastvouchernumber(p_firm VARCHAR2, p_year VARCHAR2, p_series VARCHAR2, p_type VARCHAR2) RETURN NUMBER
AS
  v_last NUMBER;
BEGIN
  SELECT NVL(MAX(CAST(TRIM(SUBSTR(cvouchernumber, 8)) AS DECIMAL(20,0))), 0) INTO v_last
    FROM ldbo.tblcashbankvoucher WHERE cfirmnumber = p_firm AND cfinancialyear = p_year;
  RETURN v_last + 1;
END;
$$

-- Cash/bank voucher entry (called as ldbo.pk_cashbank.sp_cashbank): the stand-in stores the
-- voucher as the caller hands it (main and detail lines are "~"-separated text).
CREATE OR REPLACE PACKAGE ldbo.pk_cashbank AS
  PROCEDURE sp_cashbank(icfirmnumber VARCHAR2, icfinancialyear VARCHAR2, iccashbankvouchernumber VARCHAR2,
                        iccashbankmain VARCHAR2, iccashbankdetail VARCHAR2, icuseraction VARCHAR2,
                        iccheckermaker VARCHAR2, ibimage BLOB, icfilename VARCHAR2);
END;
$$
CREATE OR REPLACE PACKAGE BODY ldbo.pk_cashbank AS
  PROCEDURE sp_cashbank(icfirmnumber VARCHAR2, icfinancialyear VARCHAR2, iccashbankvouchernumber VARCHAR2,
                        iccashbankmain VARCHAR2, iccashbankdetail VARCHAR2, icuseraction VARCHAR2,
                        iccheckermaker VARCHAR2, ibimage BLOB, icfilename VARCHAR2)
  AS
  BEGIN
    IF icuseraction = 'D' THEN
      DELETE FROM ldbo.tblcashbankvoucher
       WHERE cfirmnumber = icfirmnumber AND cfinancialyear = icfinancialyear AND cvouchernumber = iccashbankvouchernumber;
    ELSE
      INSERT INTO ldbo.tblcashbankvoucher (cfirmnumber, cfinancialyear, cvouchernumber, ccashbankmain, ccashbankdetail,
                                           cuseraction, ccheckermaker, pimage, cfilename, dentrydate)
      VALUES (icfirmnumber, icfinancialyear, iccashbankvouchernumber, iccashbankmain, iccashbankdetail,
              icuseraction, iccheckermaker, ibimage, icfilename, SYSDATE);
    END IF;
  END;
END;
$$

-- Demat delivery request (TelteZaClass.SaveDematdelrequest, one call per request line in a
-- transaction): the stand-in stores the line and answers "99~..." in ORESULT.
CREATE OR REPLACE PROCEDURE ldbo.sp_setdematdeliveryrequest(
  icfirmnumber VARCHAR2, icfinancialyear VARCHAR2, intokennumber NUMBER, idrequestdate VARCHAR2,
  icclientcode VARCHAR2, icscripcode VARCHAR2, inproductcode NUMBER, inbenqty NUMBER,
  inrequestedqty NUMBER, inmarketrate NUMBER, icbendpcode VARCHAR2, icbendpid VARCHAR2,
  iccldpcode VARCHAR2, iccldpid VARCHAR2, icmakerchequer VARCHAR2, icentrydoneby VARCHAR2,
  icentrymachineip VARCHAR2, icremark VARCHAR2, icstatus VARCHAR2, ininactive NUMBER,
  oresult OUT VARCHAR2)
AS
BEGIN
  INSERT INTO ldbo.tbldematdeliveryrequest (cfirmnumber, cfinancialyear, ntokennumber, drequestdate, cclientcode,
         cscripcode, nproductcode, nbenqty, nrequestedqty, nmarketrate, cbendpcode, cbendpid, ccldpcode, ccldpid,
         cmakerchequer, centrydoneby, centrymachineip, cremark, cstatus, ninactive, dentrydate)
  VALUES (icfirmnumber, icfinancialyear, intokennumber, STR_TO_DATE(idrequestdate, '%d/%m/%Y'), icclientcode,
         icscripcode, inproductcode, inbenqty, inrequestedqty, inmarketrate, icbendpcode, icbendpid, iccldpcode, iccldpid,
         icmakerchequer, icentrydoneby, icentrymachineip, icremark, icstatus, ininactive, SYSDATE);
  oresult := '99~Saved';
END;
$$

-- NSDL DP ------------------------------------------------------------------------
-- dpnsdl.fn_decrypt(value, key): the stand-in deciphers nothing and hands the value back.
CREATE OR REPLACE FUNCTION dpnsdl.fn_decrypt(p_value VARCHAR2, p_key VARCHAR2) RETURN VARCHAR2
AS
BEGIN
  RETURN p_value;
END;
$$

DELIMITER ;


-- ================================================================ loadmin
-- Cliole.Initconnection accepts only the login USER = LOADMIN; the LD back-office tables are
-- in ldbo, and loadmin sees each of them through a view of the same name (as Oracle synonyms).
CREATE OR REPLACE VIEW loadmin."v$session" AS SELECT * FROM ldbo."v$session";
CREATE OR REPLACE VIEW loadmin.a5column AS SELECT * FROM ldbo.a5column;
CREATE OR REPLACE VIEW loadmin.acbscrip AS SELECT * FROM ldbo.acbscrip;
CREATE OR REPLACE VIEW loadmin.accountaddressdetail AS SELECT * FROM ldbo.accountaddressdetail;
CREATE OR REPLACE VIEW loadmin.accountbank AS SELECT * FROM ldbo.accountbank;
CREATE OR REPLACE VIEW loadmin.accountgensplit AS SELECT * FROM ldbo.accountgensplit;
CREATE OR REPLACE VIEW loadmin.accountgensub AS SELECT * FROM ldbo.accountgensub;
CREATE OR REPLACE VIEW loadmin.addressprooftype AS SELECT * FROM ldbo.addressprooftype;
CREATE OR REPLACE VIEW loadmin.ait AS SELECT * FROM ldbo.ait;
CREATE OR REPLACE VIEW loadmin.aitdigilocker AS SELECT * FROM ldbo.aitdigilocker;
CREATE OR REPLACE VIEW loadmin.allclientdetail_v AS SELECT * FROM ldbo.allclientdetail_v;
CREATE OR REPLACE VIEW loadmin.app_source AS SELECT * FROM ldbo.app_source;
CREATE OR REPLACE VIEW loadmin.bank AS SELECT * FROM ldbo.bank;
CREATE OR REPLACE VIEW loadmin.bank_code_master AS SELECT * FROM ldbo.bank_code_master;
CREATE OR REPLACE VIEW loadmin.bank_health_api_info AS SELECT * FROM ldbo.bank_health_api_info;
CREATE OR REPLACE VIEW loadmin.billowner AS SELECT * FROM ldbo.billowner;
CREATE OR REPLACE VIEW loadmin.booktype AS SELECT * FROM ldbo.booktype;
CREATE OR REPLACE VIEW loadmin.branch AS SELECT * FROM ldbo.branch;
CREATE OR REPLACE VIEW loadmin.branch_dltm AS SELECT * FROM ldbo.branch_dltm;
CREATE OR REPLACE VIEW loadmin.broker_cert_master AS SELECT * FROM ldbo.broker_cert_master;
CREATE OR REPLACE VIEW loadmin.broker_esign_cert_master AS SELECT * FROM ldbo.broker_esign_cert_master;
CREATE OR REPLACE VIEW loadmin.cashrepa AS SELECT * FROM ldbo.cashrepa;
CREATE OR REPLACE VIEW loadmin.cashrpmain AS SELECT * FROM ldbo.cashrpmain;
CREATE OR REPLACE VIEW loadmin.ccmcountrymaster AS SELECT * FROM ldbo.ccmcountrymaster;
CREATE OR REPLACE VIEW loadmin.ccmstatemaster AS SELECT * FROM ldbo.ccmstatemaster;
CREATE OR REPLACE VIEW loadmin.cdslpincodemaster AS SELECT * FROM ldbo.cdslpincodemaster;
CREATE OR REPLACE VIEW loadmin.city AS SELECT * FROM ldbo.city;
CREATE OR REPLACE VIEW loadmin.citycodemst AS SELECT * FROM ldbo.citycodemst;
CREATE OR REPLACE VIEW loadmin.citymaster AS SELECT * FROM ldbo.citymaster;
CREATE OR REPLACE VIEW loadmin.citystatemaster AS SELECT * FROM ldbo.citystatemaster;
CREATE OR REPLACE VIEW loadmin.cldetail AS SELECT * FROM ldbo.cldetail;
CREATE OR REPLACE VIEW loadmin.cldp AS SELECT * FROM ldbo.cldp;
CREATE OR REPLACE VIEW loadmin.clemaildetail AS SELECT * FROM ldbo.clemaildetail;
CREATE OR REPLACE VIEW loadmin.clfdo AS SELECT * FROM ldbo.clfdo;
CREATE OR REPLACE VIEW loadmin.clfhd AS SELECT * FROM ldbo.clfhd;
CREATE OR REPLACE VIEW loadmin.cliconfdp AS SELECT * FROM ldbo.cliconfdp;
CREATE OR REPLACE VIEW loadmin.cliconfdptrans AS SELECT * FROM ldbo.cliconfdptrans;
CREATE OR REPLACE VIEW loadmin.clidpinfomul AS SELECT * FROM ldbo.clidpinfomul;
CREATE OR REPLACE VIEW loadmin.clidpnomineeguard AS SELECT * FROM ldbo.clidpnomineeguard;
CREATE OR REPLACE VIEW loadmin.client_edocuments AS SELECT * FROM ldbo.client_edocuments;
CREATE OR REPLACE VIEW loadmin.client_edocuments_data AS SELECT * FROM ldbo.client_edocuments_data;
CREATE OR REPLACE VIEW loadmin.client_edocuments_logs AS SELECT * FROM ldbo.client_edocuments_logs;
CREATE OR REPLACE VIEW loadmin.client_master AS SELECT * FROM ldbo.client_master;
CREATE OR REPLACE VIEW loadmin.client_sdtl AS SELECT * FROM ldbo.client_sdtl;
CREATE OR REPLACE VIEW loadmin.client_settings AS SELECT * FROM ldbo.client_settings;
CREATE OR REPLACE VIEW loadmin.clientacct AS SELECT * FROM ldbo.clientacct;
CREATE OR REPLACE VIEW loadmin.clientbank AS SELECT * FROM ldbo.clientbank;
CREATE OR REPLACE VIEW loadmin.clientgeninfo AS SELECT * FROM ldbo.clientgeninfo;
CREATE OR REPLACE VIEW loadmin.clientmaster AS SELECT * FROM ldbo.clientmaster;
CREATE OR REPLACE VIEW loadmin.clientsitedetail AS SELECT * FROM ldbo.clientsitedetail;
CREATE OR REPLACE VIEW loadmin.clmasterupload AS SELECT * FROM ldbo.clmasterupload;
CREATE OR REPLACE VIEW loadmin.cmporders AS SELECT * FROM ldbo.cmporders;
CREATE OR REPLACE VIEW loadmin.company AS SELECT * FROM ldbo.company;
CREATE OR REPLACE VIEW loadmin.company_exchange_dltm AS SELECT * FROM ldbo.company_exchange_dltm;
CREATE OR REPLACE VIEW loadmin.companyexchange_member_mapping AS SELECT * FROM ldbo.companyexchange_member_mapping;
CREATE OR REPLACE VIEW loadmin.contract AS SELECT * FROM ldbo.contract;
CREATE OR REPLACE VIEW loadmin.contractuplmaster AS SELECT * FROM ldbo.contractuplmaster;
CREATE OR REPLACE VIEW loadmin.country AS SELECT * FROM ldbo.country;
CREATE OR REPLACE VIEW loadmin.countrymaster AS SELECT * FROM ldbo.countrymaster;
CREATE OR REPLACE VIEW loadmin.cvs_country_wise_cp_details_secondary AS SELECT * FROM ldbo.cvs_country_wise_cp_details_secondary;
CREATE OR REPLACE VIEW loadmin.delivery_detail AS SELECT * FROM ldbo.delivery_detail;
CREATE OR REPLACE VIEW loadmin.digilockerkycrequeststatus10 AS SELECT * FROM ldbo.digilockerkycrequeststatus10;
CREATE OR REPLACE VIEW loadmin.dpclimodhold AS SELECT * FROM ldbo.dpclimodhold;
CREATE OR REPLACE VIEW loadmin.dpclipvcomplete AS SELECT * FROM ldbo.dpclipvcomplete;
CREATE OR REPLACE VIEW loadmin.dpinstruction AS SELECT * FROM ldbo.dpinstruction;
CREATE OR REPLACE VIEW loadmin.dpmaster AS SELECT * FROM ldbo.dpmaster;
CREATE OR REPLACE VIEW loadmin.dpnominee AS SELECT * FROM ldbo.dpnominee;
CREATE OR REPLACE VIEW loadmin.ekyc_gst_state_code AS SELECT * FROM ldbo.ekyc_gst_state_code;
CREATE OR REPLACE VIEW loadmin.ekyc_log AS SELECT * FROM ldbo.ekyc_log;
CREATE OR REPLACE VIEW loadmin.ekyccheck AS SELECT * FROM ldbo.ekyccheck;
CREATE OR REPLACE VIEW loadmin.ekycdetails_response AS SELECT * FROM ldbo.ekycdetails_response;
CREATE OR REPLACE VIEW loadmin.ekycdocuments_request AS SELECT * FROM ldbo.ekycdocuments_request;
CREATE OR REPLACE VIEW loadmin.ekycrefimages AS SELECT * FROM ldbo.ekycrefimages;
CREATE OR REPLACE VIEW loadmin.employeeincome AS SELECT * FROM ldbo.employeeincome;
CREATE OR REPLACE VIEW loadmin.employeeinformation AS SELECT * FROM ldbo.employeeinformation;
CREATE OR REPLACE VIEW loadmin.epceaseorders AS SELECT * FROM ldbo.epceaseorders;
CREATE OR REPLACE VIEW loadmin.eptcorders AS SELECT * FROM ldbo.eptcorders;
CREATE OR REPLACE VIEW loadmin.eptoutwardmargin AS SELECT * FROM ldbo.eptoutwardmargin;
CREATE OR REPLACE VIEW loadmin.exchange AS SELECT * FROM ldbo.exchange;
CREATE OR REPLACE VIEW loadmin.exchange_dltm AS SELECT * FROM ldbo.exchange_dltm;
CREATE OR REPLACE VIEW loadmin.exgroup AS SELECT * FROM ldbo.exgroup;
CREATE OR REPLACE VIEW loadmin.fil_inventory AS SELECT * FROM ldbo.fil_inventory;
CREATE OR REPLACE VIEW loadmin.fil_purchlbi AS SELECT * FROM ldbo.fil_purchlbi;
CREATE OR REPLACE VIEW loadmin.fil_purchpdl AS SELECT * FROM ldbo.fil_purchpdl;
CREATE OR REPLACE VIEW loadmin.fil_stock AS SELECT * FROM ldbo.fil_stock;
CREATE OR REPLACE VIEW loadmin.fin_invalid_state AS SELECT * FROM ldbo.fin_invalid_state;
CREATE OR REPLACE VIEW loadmin.fir_oic_master_new AS SELECT * FROM ldbo.fir_oic_master_new;
CREATE OR REPLACE VIEW loadmin.firm_years AS SELECT * FROM ldbo.firm_years;
CREATE OR REPLACE VIEW loadmin.firminfo AS SELECT * FROM ldbo.firminfo;
CREATE OR REPLACE VIEW loadmin.genmst AS SELECT * FROM ldbo.genmst;
CREATE OR REPLACE VIEW loadmin.h_data_hdr01 AS SELECT * FROM ldbo.h_data_hdr01;
CREATE OR REPLACE VIEW loadmin.ie AS SELECT * FROM ldbo.ie;
CREATE OR REPLACE VIEW loadmin.iejrl AS SELECT * FROM ldbo.iejrl;
CREATE OR REPLACE VIEW loadmin.imgastdata AS SELECT * FROM ldbo.imgastdata;
CREATE OR REPLACE VIEW loadmin.intcontmast AS SELECT * FROM ldbo.intcontmast;
CREATE OR REPLACE VIEW loadmin.isetng AS SELECT * FROM ldbo.isetng;
CREATE OR REPLACE VIEW loadmin.isin AS SELECT * FROM ldbo.isin;
CREATE OR REPLACE VIEW loadmin.journal AS SELECT * FROM ldbo.journal;
CREATE OR REPLACE VIEW loadmin.journdc AS SELECT * FROM ldbo.journdc;
CREATE OR REPLACE VIEW loadmin.kraaddproofm AS SELECT * FROM ldbo.kraaddproofm;
CREATE OR REPLACE VIEW loadmin.kyc_proofnaturemaster AS SELECT * FROM ldbo.kyc_proofnaturemaster;
CREATE OR REPLACE VIEW loadmin.ldfibs AS SELECT * FROM ldbo.ldfibs;
CREATE OR REPLACE VIEW loadmin.ldt_clientmast AS SELECT * FROM ldbo.ldt_clientmast;
CREATE OR REPLACE VIEW loadmin.ledger AS SELECT * FROM ldbo.ledger;
CREATE OR REPLACE VIEW loadmin.member_type_dltm AS SELECT * FROM ldbo.member_type_dltm;
CREATE OR REPLACE VIEW loadmin.microbankdetails AS SELECT * FROM ldbo.microbankdetails;
CREATE OR REPLACE VIEW loadmin.mr AS SELECT * FROM ldbo.mr;
CREATE OR REPLACE VIEW loadmin.ms_state AS SELECT * FROM ldbo.ms_state;
CREATE OR REPLACE VIEW loadmin.mspf AS SELECT * FROM ldbo.mspf;
CREATE OR REPLACE VIEW loadmin.mt_city AS SELECT * FROM ldbo.mt_city;
CREATE OR REPLACE VIEW loadmin.multidppandekyc AS SELECT * FROM ldbo.multidppandekyc;
CREATE OR REPLACE VIEW loadmin.multiisin AS SELECT * FROM ldbo.multiisin;
CREATE OR REPLACE VIEW loadmin.nationality AS SELECT * FROM ldbo.nationality;
CREATE OR REPLACE VIEW loadmin.newekyc AS SELECT * FROM ldbo.newekyc;
CREATE OR REPLACE VIEW loadmin.nominee_gurdian_details AS SELECT * FROM ldbo.nominee_gurdian_details;
CREATE OR REPLACE VIEW loadmin.nvinfo AS SELECT * FROM ldbo.nvinfo;
CREATE OR REPLACE VIEW loadmin.occparea AS SELECT * FROM ldbo.occparea;
CREATE OR REPLACE VIEW loadmin.occupationmaster AS SELECT * FROM ldbo.occupationmaster;
CREATE OR REPLACE VIEW loadmin.options AS SELECT * FROM ldbo.options;
CREATE OR REPLACE VIEW loadmin.patboktyp AS SELECT * FROM ldbo.patboktyp;
CREATE OR REPLACE VIEW loadmin.patboktype AS SELECT * FROM ldbo.patboktype;
CREATE OR REPLACE VIEW loadmin.pincitymaster AS SELECT * FROM ldbo.pincitymaster;
CREATE OR REPLACE VIEW loadmin.portfolioopeningrate AS SELECT * FROM ldbo.portfolioopeningrate;
CREATE OR REPLACE VIEW loadmin.prdctclose_vw AS SELECT * FROM ldbo.prdctclose_vw;
CREATE OR REPLACE VIEW loadmin.prdctrate_stt AS SELECT * FROM ldbo.prdctrate_stt;
CREATE OR REPLACE VIEW loadmin.privacy AS SELECT * FROM ldbo.privacy;
CREATE OR REPLACE VIEW loadmin.quavevik_commsch_mst AS SELECT * FROM ldbo.quavevik_commsch_mst;
CREATE OR REPLACE VIEW loadmin.quavevik_exchmst AS SELECT * FROM ldbo.quavevik_exchmst;
CREATE OR REPLACE VIEW loadmin.quavevik_newekyc_rel AS SELECT * FROM ldbo.quavevik_newekyc_rel;
CREATE OR REPLACE VIEW loadmin.raise_backofficetsk AS SELECT * FROM ldbo.raise_backofficetsk;
CREATE OR REPLACE VIEW loadmin.rbcategory AS SELECT * FROM ldbo.rbcategory;
CREATE OR REPLACE VIEW loadmin.residentialstatus AS SELECT * FROM ldbo.residentialstatus;
CREATE OR REPLACE VIEW loadmin.reviewbankmaster AS SELECT * FROM ldbo.reviewbankmaster;
CREATE OR REPLACE VIEW loadmin.rpa_sdtl AS SELECT * FROM ldbo.rpa_sdtl;
CREATE OR REPLACE VIEW loadmin.rslaspp_clt_app_log_vw AS SELECT * FROM ldbo.rslaspp_clt_app_log_vw;
CREATE OR REPLACE VIEW loadmin.scripmovements_vw AS SELECT * FROM ldbo.scripmovements_vw;
CREATE OR REPLACE VIEW loadmin.server_settings AS SELECT * FROM ldbo.server_settings;
CREATE OR REPLACE VIEW loadmin.settings AS SELECT * FROM ldbo.settings;
CREATE OR REPLACE VIEW loadmin.settingslist AS SELECT * FROM ldbo.settingslist;
CREATE OR REPLACE VIEW loadmin.settlement AS SELECT * FROM ldbo.settlement;
CREATE OR REPLACE VIEW loadmin.settlement_cdsl_instr_dtls AS SELECT * FROM ldbo.settlement_cdsl_instr_dtls;
CREATE OR REPLACE VIEW loadmin.settlement_cdsl_trns_dtl AS SELECT * FROM ldbo.settlement_cdsl_trns_dtl;
CREATE OR REPLACE VIEW loadmin.setup AS SELECT * FROM ldbo.setup;
CREATE OR REPLACE VIEW loadmin.sofmast AS SELECT * FROM ldbo.sofmast;
CREATE OR REPLACE VIEW loadmin.state AS SELECT * FROM ldbo.state;
CREATE OR REPLACE VIEW loadmin.stockmovement AS SELECT * FROM ldbo.stockmovement;
CREATE OR REPLACE VIEW loadmin.subbrokers AS SELECT * FROM ldbo.subbrokers;
CREATE OR REPLACE VIEW loadmin.sy_app_messages AS SELECT * FROM ldbo.sy_app_messages;
CREATE OR REPLACE VIEW loadmin.sy_referral_dtl AS SELECT * FROM ldbo.sy_referral_dtl;
CREATE OR REPLACE VIEW loadmin.syacco_attri AS SELECT * FROM ldbo.syacco_attri;
CREATE OR REPLACE VIEW loadmin.syaccount_mst AS SELECT * FROM ldbo.syaccount_mst;
CREATE OR REPLACE VIEW loadmin.syadvtdet AS SELECT * FROM ldbo.syadvtdet;
CREATE OR REPLACE VIEW loadmin.syadvtmst AS SELECT * FROM ldbo.syadvtmst;
CREATE OR REPLACE VIEW loadmin.systemparameters AS SELECT * FROM ldbo.systemparameters;
CREATE OR REPLACE VIEW loadmin.tb_cdsl_state AS SELECT * FROM ldbo.tb_cdsl_state;
CREATE OR REPLACE VIEW loadmin.tb_city AS SELECT * FROM ldbo.tb_city;
CREATE OR REPLACE VIEW loadmin.tb_pre_common AS SELECT * FROM ldbo.tb_pre_common;
CREATE OR REPLACE VIEW loadmin.tb_proof_document AS SELECT * FROM ldbo.tb_proof_document;
CREATE OR REPLACE VIEW loadmin.tb_state AS SELECT * FROM ldbo.tb_state;
CREATE OR REPLACE VIEW loadmin.tblatompaymentgateway AS SELECT * FROM ldbo.tblatompaymentgateway;
CREATE OR REPLACE VIEW loadmin.tblbankbranchreq AS SELECT * FROM ldbo.tblbankbranchreq;
CREATE OR REPLACE VIEW loadmin.tblbills AS SELECT * FROM ldbo.tblbills;
CREATE OR REPLACE VIEW loadmin.tblbranches AS SELECT * FROM ldbo.tblbranches;
CREATE OR REPLACE VIEW loadmin.tblcashbankvoucher AS SELECT * FROM ldbo.tblcashbankvoucher;
CREATE OR REPLACE VIEW loadmin.tblclientrequestdetails AS SELECT * FROM ldbo.tblclientrequestdetails;
CREATE OR REPLACE VIEW loadmin.tblclientuccdetail AS SELECT * FROM ldbo.tblclientuccdetail;
CREATE OR REPLACE VIEW loadmin.tblclrecorders AS SELECT * FROM ldbo.tblclrecorders;
CREATE OR REPLACE VIEW loadmin.tbldematdeliveryrequest AS SELECT * FROM ldbo.tbldematdeliveryrequest;
CREATE OR REPLACE VIEW loadmin.tblexchangeparameters AS SELECT * FROM ldbo.tblexchangeparameters;
CREATE OR REPLACE VIEW loadmin.tblfinentrypurpose AS SELECT * FROM ldbo.tblfinentrypurpose;
CREATE OR REPLACE VIEW loadmin.tblfirmbehaviour AS SELECT * FROM ldbo.tblfirmbehaviour;
CREATE OR REPLACE VIEW loadmin.tblfirmcreation AS SELECT * FROM ldbo.tblfirmcreation;
CREATE OR REPLACE VIEW loadmin.tblfirmoper AS SELECT * FROM ldbo.tblfirmoper;
CREATE OR REPLACE VIEW loadmin.tblholidaymaster AS SELECT * FROM ldbo.tblholidaymaster;
CREATE OR REPLACE VIEW loadmin.tblhtmlimage AS SELECT * FROM ldbo.tblhtmlimage;
CREATE OR REPLACE VIEW loadmin.tblipvdetails AS SELECT * FROM ldbo.tblipvdetails;
CREATE OR REPLACE VIEW loadmin.tblipvquestions AS SELECT * FROM ldbo.tblipvquestions;
CREATE OR REPLACE VIEW loadmin.tblmobilelogin AS SELECT * FROM ldbo.tblmobilelogin;
CREATE OR REPLACE VIEW loadmin.tbloptionaccess AS SELECT * FROM ldbo.tbloptionaccess;
CREATE OR REPLACE VIEW loadmin.tblpaymodelookup AS SELECT * FROM ldbo.tblpaymodelookup;
CREATE OR REPLACE VIEW loadmin.tblpayrequest AS SELECT * FROM ldbo.tblpayrequest;
CREATE OR REPLACE VIEW loadmin.tblpledgeemst AS SELECT * FROM ldbo.tblpledgeemst;
CREATE OR REPLACE VIEW loadmin.tblproduct AS SELECT * FROM ldbo.tblproduct;
CREATE OR REPLACE VIEW loadmin.tblrealfamily AS SELECT * FROM ldbo.tblrealfamily;
CREATE OR REPLACE VIEW loadmin.tblsetupparameters AS SELECT * FROM ldbo.tblsetupparameters;
CREATE OR REPLACE VIEW loadmin.tblsmsprovider AS SELECT * FROM ldbo.tblsmsprovider;
CREATE OR REPLACE VIEW loadmin.tblzones AS SELECT * FROM ldbo.tblzones;
CREATE OR REPLACE VIEW loadmin.temp_pan_details AS SELECT * FROM ldbo.temp_pan_details;
CREATE OR REPLACE VIEW loadmin.template AS SELECT * FROM ldbo.template;
CREATE OR REPLACE VIEW loadmin.tnsdl_evkyc_request_log AS SELECT * FROM ldbo.tnsdl_evkyc_request_log;
CREATE OR REPLACE VIEW loadmin.tr AS SELECT * FROM ldbo.tr;
CREATE OR REPLACE VIEW loadmin.trading_account AS SELECT * FROM ldbo.trading_account;
CREATE OR REPLACE VIEW loadmin.transett AS SELECT * FROM ldbo.transett;
CREATE OR REPLACE VIEW loadmin.tvariationbbankit AS SELECT * FROM ldbo.tvariationbbankit;
CREATE OR REPLACE VIEW loadmin.udf_ctlcontrol AS SELECT * FROM ldbo.udf_ctlcontrol;
CREATE OR REPLACE VIEW loadmin.unitable AS SELECT * FROM ldbo.unitable;
CREATE OR REPLACE VIEW loadmin.user_apu_legaldocvalidation AS SELECT * FROM ldbo.user_apu_legaldocvalidation;
CREATE OR REPLACE VIEW loadmin.user_dtl AS SELECT * FROM ldbo.user_dtl;
CREATE OR REPLACE VIEW loadmin.user_mst AS SELECT * FROM ldbo.user_mst;
CREATE OR REPLACE VIEW loadmin.useraccess AS SELECT * FROM ldbo.useraccess;
CREATE OR REPLACE VIEW loadmin.userbankaccount AS SELECT * FROM ldbo.userbankaccount;
CREATE OR REPLACE VIEW loadmin.userinfo AS SELECT * FROM ldbo.userinfo;
CREATE OR REPLACE VIEW loadmin.v_client_level_trans AS SELECT * FROM ldbo.v_client_level_trans;
CREATE OR REPLACE VIEW loadmin.vw_cntrynm AS SELECT * FROM ldbo.vw_cntrynm;
CREATE OR REPLACE VIEW loadmin.vw_nom_registration AS SELECT * FROM ldbo.vw_nom_registration;
CREATE OR REPLACE VIEW loadmin.vw_state AS SELECT * FROM ldbo.vw_state;
CREATE OR REPLACE VIEW loadmin.vw_users_account_info AS SELECT * FROM ldbo.vw_users_account_info;
CREATE OR REPLACE VIEW loadmin.vw_users_info AS SELECT * FROM ldbo.vw_users_info;
CREATE OR REPLACE VIEW loadmin.wkekyc_m AS SELECT * FROM ldbo.wkekyc_m;
CREATE OR REPLACE VIEW loadmin.wkekyc_y AS SELECT * FROM ldbo.wkekyc_y;
CREATE OR REPLACE VIEW loadmin.wtbnk AS SELECT * FROM ldbo.wtbnk;
