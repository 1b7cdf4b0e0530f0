DELETE FROM rslaspp_clt_app_log_vw WHERE bp_id = 'E5';
INSERT INTO rslaspp_clt_app_log_vw (bp_id, acct_no, appl_id, appl_name, uci_id, description, updt_timestamp, app_bp_id, stage_id, sub_stage_id) VALUES ('E5', 'E5C030', '004000', 'FAMILY', 'UCI1', 'linked to family E5FAM', '2025-04-01 10:00:00', 'HO', '3', '1');
INSERT INTO rslaspp_clt_app_log_vw (bp_id, acct_no, appl_id, appl_name, uci_id, description, updt_timestamp, app_bp_id, stage_id, sub_stage_id) VALUES ('E5', 'E5C030', '009999', 'OTHER', 'UCI2', 'another application', '2025-04-02 10:00:00', 'HO', '3', '1');
