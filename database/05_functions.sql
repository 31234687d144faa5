-- Helper functions used by the procedures.
DELIMITER //

-- True when p_Value is one of the items of a list that the code sends as "a,b,c" or
-- "'a','b','c'" (quotes and blanks around the items are ignored, case-insensitive).
CREATE FUNCTION fn_InList(p_Value VARCHAR(200), p_List TEXT)
RETURNS TINYINT(1) DETERMINISTIC
RETURN p_Value IS NOT NULL AND p_List IS NOT NULL AND
       FIND_IN_SET(LOWER(TRIM(p_Value)), LOWER(REPLACE(REPLACE(REPLACE(p_List, '''', ''), ' ', ''), '"', ''))) > 0 //

DELIMITER ;
