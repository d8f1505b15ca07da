-- The database, user and table that the MySQL store's tests use.
-- MySql.Data fails on the collations with no id that MariaDB 10.10 and later list; this old
-- mode gives them ids. It lasts until the server restarts: for good, put the same line as
-- "old_mode = ..." under [mariadbd] in the server's configuration.
SET GLOBAL old_mode = 'UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS';
CREATE DATABASE IF NOT EXISTS collection DEFAULT CHARACTER SET gb2312;
CREATE USER IF NOT EXISTS 'collection'@'localhost' IDENTIFIED BY 'collection';
CREATE USER IF NOT EXISTS 'collection'@'127.0.0.1' IDENTIFIED BY 'collection';
GRANT ALL ON collection.* TO 'collection'@'localhost';
GRANT ALL ON collection.* TO 'collection'@'127.0.0.1';
CREATE TABLE IF NOT EXISTS collection.Article (
    id INT AUTO_INCREMENT PRIMARY KEY,
    Article_Title VARCHAR(255),
    Article_Writer VARCHAR(255),
    Article_Time VARCHAR(50),
    Article_Content TEXT
) DEFAULT CHARSET=gb2312;
