DELETE FROM tbldematdeliveryrequest WHERE cfirmnumber = 'E5';
